/*
 * A TextBlock that shows its element Name, then the 几 value at 1.5 times the font size and
 * ultra-expanded, then "笔", and collapses itself when 几 is null, empty or "0".
 */
namespace windows.WPF;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

public class 第几笔Block : TextBlock
{
    public string 几
    {
        get => (string)GetValue(几Property);
        set => SetValue(几Property, value);
    }

    public static readonly DependencyProperty 几Property =
        DependencyProperty.Register(nameof(几), typeof(string), typeof(第几笔Block), new PropertyMetadata(string.Empty, On几Changed));

    public 第几笔Block()
    {
        // The default value "" raises no change callback, so this call is what makes a fresh
        // control start collapsed.
        Update几Display();
    }

    private static void On几Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var control = (第几笔Block)d;
        control.Update几Display();
    }
    private void Update几Display()
    {
        // Each change rebuilds the runs from scratch.
        Inlines.Clear();
        Visibility = Visibility.Collapsed;
        if (几 == null) return;
        if (几 == "") return;
        if (几 == "0") return;//数值中不能有"0"
        Visibility = Visibility.Visible;
        Inlines.Add(new Run { Text = Name });
        Inlines.Add(new Run { Text = 几, FontStretch = FontStretches.UltraExpanded, FontSize = FontSize * 1.5 });
        Inlines.Add(new Run { Text = "笔" });
    }
}
