using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Attributes
{
    /// <summary>
    /// 联动属性页面抑制特性
    /// </summary>
    public class SuppressFunctionLinkPropertyPageAttribute : Attribute
    {

    }
}
