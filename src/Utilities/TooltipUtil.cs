/*
 * Builds DevExpress SuperToolTip objects from plain text, setting only Text and, optionally,
 * Title.
 */
using DevExpress.Utils;

namespace HomeBase.Utilities
{
    public static class TooltipUtil
    {
        public static SuperToolTip CreateSuperTip(string text)
        {
            return new SuperToolTip { Text = text };
        }

        public static SuperToolTip CreateSuperTip(string title, string text)
        {
            return new SuperToolTip { Title = title, Text = text };
        }
    }
}
