// Stands in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no package registry serves.
using System;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    // A Small Basic value: text, read as a number where it is one.
#pragma warning disable CS0660, CS0661 // compared through its operators only
    public struct Primitive
    {
        /// <summary>
        /// Holds text only; Small Basic's own Primitive can also hold an array of values, which
        /// this stub cannot.
        /// </summary>
        private readonly string text;

        private Primitive(string text)
        {
            this.text = text;
        }

        public static implicit operator Primitive(string text) => new Primitive(text);

        public static implicit operator Primitive(int number) => new Primitive(number.ToString(CultureInfo.InvariantCulture));

        private static Primitive FromNumber(decimal number) =>
            new Primitive(number.ToString("0.############################", CultureInfo.InvariantCulture));

        private bool IsNumber(out decimal number) => decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        // Text that is no number counts as 0.
        internal decimal Number
        {
            get
            {
                IsNumber(out decimal number);
                return number;
            }
        }

        public static Primitive operator +(Primitive left, Primitive right) =>
            left.IsNumber(out decimal first) && right.IsNumber(out decimal second)
                ? FromNumber(first + second)
                : new Primitive(left.ToString() + right.ToString());

        public static Primitive operator -(Primitive left, Primitive right) => FromNumber(left.Number - right.Number);

        public static Primitive operator *(Primitive left, Primitive right) => FromNumber(left.Number * right.Number);

        public static Primitive operator ==(Primitive left, Primitive right) =>
            FromBoolean(left.IsNumber(out decimal first) && right.IsNumber(out decimal second)
                ? first == second
                : left.ToString() == right.ToString());

        public static Primitive operator !=(Primitive left, Primitive right) => FromBoolean(!ConvertToBoolean(left == right));

        public static Primitive operator <(Primitive left, Primitive right) => FromBoolean(left.Number < right.Number);

        public static Primitive operator >(Primitive left, Primitive right) => FromBoolean(left.Number > right.Number);

        public static Primitive operator <=(Primitive left, Primitive right) => FromBoolean(left.Number <= right.Number);

        public static Primitive operator >=(Primitive left, Primitive right) => FromBoolean(left.Number >= right.Number);

        private static Primitive FromBoolean(bool value) => new Primitive(value ? "True" : "False");

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.text, "true", StringComparison.OrdinalIgnoreCase);

        public override string ToString() => text ?? "";
    }
}
