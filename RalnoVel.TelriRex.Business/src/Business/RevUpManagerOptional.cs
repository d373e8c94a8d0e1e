/*
 * Manages a rev-up where a revision type need not be chosen. It is created through the data portal
 * from a project alone and starts with revision type None. It never reports warnings.
 */
using System;
using Csla;
using RalnoVel.TelriRex.Business.Properties;
using Dravidor.Business;
using Dravidor.Data.Ef;
using System.ComponentModel.DataAnnotations;

namespace RalnoVel.TelriRex.Business
{
    [Serializable]
    public class RevUpManagerOptional : RevUpManagerBase<RevUpManagerOptional>
    {
        public override DisplayValueItems RevUpTypeList
        {
            // The true argument builds the list in the optional form, starting from the current
            // NewRevisionType.
            get { return RevUpTypeExtensions.GetList(NewRevisionType, true); }
        }

        public override RevUpTypeWarnings GetWarnings()
        {
            return null;
        }

        #region Factory Methods

        public static RevUpManagerOptional NewRevUpManager(Project project)
        {
            Criteria criteria = new Criteria(project);
            return DataPortal.Create<RevUpManagerOptional>(criteria);
        }

        private void DataPortal_Create(Criteria criteria)
        {
            base.DataPortal_Create(criteria.Project);
            // None is set after the base setup, so it replaces any default the base applied.
            NewRevisionType = RevUpType.None;
        }

        #endregion

        [Serializable]
        private class Criteria : CriteriaBase<Criteria>
        {
            public Project Project { get; private set; }

            public Criteria(Project project)
            {
                Project = project;
            }
        }
    }
}
