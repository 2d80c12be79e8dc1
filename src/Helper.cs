/*
 * Static helpers that build TextBox and TextBlock controls, parse and range-check integer input,
 * round doubles to significant digits, and map language names to culture codes.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using MathRocks.Resources;

namespace MathRocks
{
    public static class Helper
    {
        /// <summary>
        /// The input scope defaults to Number, which gives a numeric keyboard on the phone, and the
        /// width defaults to 80.
        /// </summary>
        public static TextBox CreateTextBox(string text, string name, InputScopeNameValue inputScope = InputScopeNameValue.Number, double width = 80d)
        {
            var textBox = new TextBox();
            textBox.Text = text;
            textBox.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            textBox.Name = name;
            textBox.Width = width;
            var scope = new InputScope();
            var scopeName = new InputScopeName();
            scopeName.NameValue = inputScope;
            scope.Names.Add(scopeName);
            textBox.InputScope = scope;
            return textBox;
        }

        public static TextBlock CreateTextBlock(string text)
        {
            var textBlock = new TextBlock();
            textBlock.Text = text;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // On the phone a TextBlock measures its text when Text is set, so this is twice its width.
            textBlock.Width = textBlock.ActualWidth * 2;
            return textBlock;
        }

        /// <summary>
        /// Accepts only whole numbers from 1 to 1000. Null or empty, unparsable and out-of-range
        /// input each throw ArgumentException, and the unparsable case throws it with no message.
        /// </summary>
        public static int ToInt(this string value, string paramName)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(string.Format(AppResources.ValueCantBeNull, paramName));
            }
            int result;
            if (!int.TryParse(value, out result))
            {
                throw new ArgumentException();
            }

            if (result <= 0 || result > 1000)
            {
                throw new ArgumentException(string.Format(AppResources.PleaseCheckInt, paramName));
            }
            return result;
        }

        /// <summary>
        /// scale is the power of ten just above |d|, so d/scale lies in [0.1, 1), and rounding that
        /// to digits decimals keeps digits significant figures. For d=1234.5 and digits=2: Log10 is
        /// about 3.09, the floor is 3, scale is 10^4, 0.12345 rounds to 0.12, and the result is
        /// 1200. Zero returns early because Log10(0) is negative infinity.
        /// </summary>
        public static double RoundToSignificantDigits(this double d, int digits)
        {
            if (d == 0)
            {
                return 0;
            }
            double scale = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(d))) + 1);
            return scale * Math.Round(d / scale, digits);
        }

        /// <summary>
        /// Any unlisted name, including null, falls back to "en-US".
        /// </summary>
        public static string GetCultureShortName(this string langName)
        {
            switch (langName)
            {
                case "English": return "en-US";
                case "Russian": return "ru-RU";
                case "Ukrainian": return "uk-UA";
            }

            return "en-US";
        }
    }
}
