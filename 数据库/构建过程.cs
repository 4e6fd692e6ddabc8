/*
 * Declares build and storage classes; 创建对象 issues object numbers by counting up Max对象号, and 变量构建过程
 * leaves every variable operation abstract for subclasses.
 */
namespace 数据库
{
    /// <summary>
    /// 构建过程
    /// </summary>
    internal class 构建过程
    {
        /// <summary>
        /// Pre-increment returns the updated counter, so from the default 0 the first number is 1,
        /// then 2, 3.
        /// </summary>
        private int 创建对象() => ++Max对象号;


        private int 添加属性(int 对象号, string 属性名称)
        {
            return 0;
        }
        private void 设置属性值(int 对象号, int 属性号, int 值号)
        {

        }
        private void 创建类()
        {

        }
        private void 重命名属性()
        {

        }
        private int Max对象号;
    }
    class 存储过程
    {
        private void Put(int 对象, int 属性, int 值)
        {

        }
        private int Get(int 对象, int 属性, int 值版本)
        {
            return 0;
        }
        private enum 类型 : int
        {
            Put, 删除对象, 删除属性,
        }
        private class 值
        {
            int 变量号;
            int 版本号;
        }
        private class 条目
        {
            int 对象;
            int 属性;
            int 值;
        }
    }
    /// <summary>
    /// Every operation returns an int whose meaning each subclass defines.
    /// </summary>
    internal abstract class 变量构建过程
    {
        public abstract int 创建变量();

        public abstract int 删除变量(int 变量);
        public abstract int 设置值(int 值);
        public abstract int 重命名(int 名称);
        public abstract int 属于集合(int 集合);
        public abstract int 移除属于集合(int 集合);

    }
}
