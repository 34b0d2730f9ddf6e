/*
 * Carries up to four untyped values together in one object, filled in order by one of four
 * constructors; slots a constructor does not take stay null.
 */
namespace CYVADEX.Core
{
    public class EST_ObjectTag
    {
        /// <summary>
        /// Callers must cast these back, since nothing records what type each slot holds.
        /// </summary>
        public object Tag1;
        public object Tag2;
        public object Tag3;
        public object Tag4;

        #region constructors

        public EST_ObjectTag(object tag1)
        {
            Tag1 = tag1;
        }

        public EST_ObjectTag(object tag1, object tag2)
        {
            Tag1 = tag1;
            Tag2 = tag2;
        }

        public EST_ObjectTag(object tag1, object tag2, object tag3)
        {
            Tag1 = tag1;
            Tag2 = tag2;
            Tag3 = tag3;
        }

        public EST_ObjectTag(object tag1, object tag2, object tag3, object tag4)
        {
            Tag1 = tag1;
            Tag2 = tag2;
            Tag3 = tag3;
            Tag4 = tag4;
        }

        #endregion
    }
}
