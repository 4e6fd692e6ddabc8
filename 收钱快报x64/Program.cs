/*
 * Entry point that hands its command-line arguments, unchanged, to Win32API.MyMain.
 */
namespace 收钱快报x64 {
    internal class Program {
        private static void Main(string[] args) {
            收钱快报.Win32API.MyMain(args);
        }
    }
}
