/*
 * Read-only CSLA view of one site point for lists and selection, grouped into categories by model
 * and site datum. Child_Fetch copies a SitePointInfoDto into registered properties through
 * LoadProperty, builds the insertion point and sets the category. FullNumber is derived on each
 * read from the datum number prefix, the point number and its padding rather than stored.
 */
using System;
using System.Linq.Expressions;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Geometry;
using Csla;
using System.IO;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class SitePointInfo : SelectableCategoryReadOnlyBaseMgd<SitePointInfo>
    {
        /// <summary>
        /// Passes the category string together with the point's Number to the base category
        /// properties; Number must already be loaded when this is called.
        /// </summary>
        protected void SetCategory(string category)
        {
            SetCategoryProperties(category
                , Number
                );
        }

        #region Properties

        /// <summary>
        /// Each property is registered with a friendly display name where one is given, and its
        /// setter uses LoadProperty, so values are only set while the object is being fetched.
        /// </summary>
        public static readonly PropertyInfo<Guid> ModelIdProperty = RegisterProperty<Guid>(p => p.ModelId);
        public Guid ModelId
        {
            get { return ReadProperty<Guid>(ModelIdProperty); }
            private set { LoadProperty(ModelIdProperty, value); }
        }

        public static readonly PropertyInfo<string> ModelNameProperty = RegisterProperty<string>(p => p.ModelName, StringsCtb.Model);
        public string ModelName
        {
            get { return ReadProperty<string>(ModelNameProperty); }
            private set { LoadProperty<string>(ModelNameProperty, value); }
        }

        public static readonly PropertyInfo<Guid> SiteDatumIdProperty = RegisterProperty<Guid>(p => p.SiteDatumId);
        public Guid SiteDatumId
        {
            get { return ReadProperty<Guid>(SiteDatumIdProperty); }
            private set { LoadProperty(SiteDatumIdProperty, value); }
        }

        public static readonly PropertyInfo<string> SiteDatumNameProperty = RegisterProperty<string>(p => p.SiteDatumName, StringsCtb.SiteDatum);
        public string SiteDatumName
        {
            get { return ReadProperty<string>(SiteDatumNameProperty); }
            private set { LoadProperty(SiteDatumNameProperty, value); }
        }

        public static readonly PropertyInfo<string> SiteDatumNumberProperty = RegisterProperty<string>(p => p.SiteDatumNumber, StringsCtb.SiteDatumNumber);
        public string SiteDatumNumber
        {
            get { return ReadProperty<string>(SiteDatumNumberProperty); }
            private set { LoadProperty(SiteDatumNumberProperty, value); }
        }

        public static readonly PropertyInfo<int> NumberProperty = RegisterProperty<int>(p => p.Number, StringsBiz.Number);
        public int Number
        {
            get { return ReadProperty(NumberProperty); }
            private set { LoadProperty(NumberProperty, value); }
        }

        public static readonly PropertyInfo<int> NumberPaddingProperty = RegisterProperty<int>(p => p.NumberPadding, StringsCtb.NumberPadding);
        public int NumberPadding
        {
            get { return ReadProperty(NumberPaddingProperty); }
            private set { LoadProperty(NumberPaddingProperty, value); }
        }

        public static readonly PropertyInfo<Point3D> InsertionPointProperty = RegisterProperty<Point3D>(p => p.InsertionPoint, StringsCtb.InsertionPoint);
        public Point3D InsertionPoint
        {
            get { return ReadProperty(InsertionPointProperty); }
            private set { LoadProperty(InsertionPointProperty, value); }
        }

        public static readonly PropertyInfo<string> CommentsProperty = RegisterProperty<string>(p => p.Comments, StringsBiz.Comments);
        public string Comments
        {
            get { return ReadProperty<string>(CommentsProperty); }
            private set { LoadProperty(CommentsProperty, value); }
        }

        public static readonly PropertyInfo<string> FullNumberProperty = RegisterProperty<string>(p => p.FullNumber, StringsCtb.FullNumber);
        /// <summary>
        /// Combines SiteDatumNumber with Number zero-padded to NumberPadding digits. For example
        /// prefix "SD", Number 7 and padding 3 give the format "{0}{1:000}" and "SD007". A padding
        /// of 0 or less is raised to 1, giving "SD7", and a number with more digits than the
        /// padding shows all its digits, so 1234 gives "SD1234".
        /// </summary>
        public string FullNumber
        {
            get
            {
                string prefix = "";
                string n = "0000";
                int padding = this.NumberPadding;
                if (padding < 1)
                    padding = 1;
                n = new string('0', padding);

                prefix = SiteDatumNumber;
                string format = "{0}{1:" + n + "}";
                return string.Format(format, prefix, Number);
            }
        }

        #endregion

        #region Constructors

        public SitePointInfo()
        {
        }

        #endregion

        #region DataPortal

        private void Child_Fetch(SitePointInfoDto dto)
        {
            this.Id = dto.Id;
            this.ModelId = dto.ModelId;
            // Only the file name without folder or extension is kept, so "C:\models\Site.dwg"
            // becomes "Site".
            this.ModelName = Path.GetFileNameWithoutExtension(dto.ModelFileName);
            this.SiteDatumId = dto.SiteDatumId;
            this.SiteDatumName = dto.SiteDatumName;
            this.NumberPadding = dto.NumberPadding;
            this.SiteDatumNumber = dto.SiteDatumNumber;
            this.Number = dto.Number;
            this.InsertionPoint = new Point3D(dto.InsertionPointX, dto.InsertionPointY, dto.InsertionPointZ);
            this.Comments = dto.Comments;

            // The category is the model name and the datum name joined by a backslash, for example
            // "Site\North".
            SetCategory(this.ModelName + "\\" + this.SiteDatumName);
        }

        #endregion

        protected override string FriendlyNameSingular { get { return StringsCtb.SitePoint; } }
        protected override string FriendlyNamePlural { get { return StringsCtb.SitePoints; } }
    }
}
