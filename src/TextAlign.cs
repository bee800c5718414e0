namespace SELDAZO.Common
{
    /// <summary>
    /// 对齐方式
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// Left is 0, so an unset TextAlign defaults to Left.
        /// </summary>
        Left = 0,		//左对齐
        Center = 1,		//居中
        Right = 2		//右对齐
    }
}
