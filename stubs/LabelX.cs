// 替代件: 代替 DevComponents DotNetBar 商业控件库中的 LabelX(任何包源均不提供该库).
// DataPlotter 只用到 Label 本身已有的成员,故此处仅继承 Label,不加任何成员.
namespace DevComponents.DotNetBar
{
    public class LabelX : System.Windows.Forms.Label
    {
    }
}
