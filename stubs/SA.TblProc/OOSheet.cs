// Stand-in for SA.TblProc's OpenOffice sheet: the same in-memory sheet as the Excel one.
namespace SA.TblProc.OO
{
    public class OOSheet : TableSheet
    {
        public OOSheet(string name) : base(name)
        {
        }

        public static OOSheet CreateOOSheet(string name)
        {
            return new OOSheet(name);
        }
    }
}
