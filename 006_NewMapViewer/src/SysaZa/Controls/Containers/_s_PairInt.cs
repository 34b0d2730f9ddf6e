

/*
 * Pairs an integer Number with an integer Value, both set by the constructor.
 */
namespace SysaZa.Controls.Containers
{
    internal struct _s_PairInt
    {
        public int Number;
        public int Value;

        public _s_PairInt(int _Number, int _Value)
        {
            this.Number = _Number;
            this.Value = _Value;
        }
    }
}
