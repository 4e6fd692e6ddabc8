/*
 * Holds two integer product numbers, linking an owning product to one component product.
 */
namespace 进销存
{
    public class 组件
    {
        public int 所属产品编号 { get; set; }
        public int 组件产品编号 { get; set; }
    }
}
