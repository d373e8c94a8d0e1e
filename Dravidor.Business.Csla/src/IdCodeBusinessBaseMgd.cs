/*
 * Adds a string Code to the Guid-identified editable base, with a rule that requires a code on
 * root objects, creation that starts the code as an empty string, and DTO helpers that map the
 * code to and from the DTO. The derived identity value is the code when one is set and the Guid
 * otherwise.
 */
#region UsingDirectives

using System;
using global::Csla;
using global::Csla.Core;
using global::Csla.Rules;
using System.Linq.Expressions;

#endregion UsingDirectives

namespace Dravidor.Business.Csla
{
    [System.Serializable]
    public abstract class IdCodeBusinessBaseMgd<T> : IdBusinessBaseMgd<T>, IHasIdCode where T : IdCodeBusinessBaseMgd<T>
    {
        #region Properties

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(p => p.Code, StringsBiz.Code);
        public string Code
        {
            get { return GetProperty(CodeProperty); }
            set { SetProperty(CodeProperty, value); }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// Example: Code "ABC" returns "ABC"; Code null or "" falls back to the Guid Id.
        /// </summary>
        protected override object GetIdValue()
        {
            if (!string.IsNullOrEmpty(Code)) return Code;
            return base.GetIdValue();
        }

        /// <summary>
        /// Copies only Code, and only when setCode is true; the rest of the copy is left to
        /// overrides.
        /// </summary>
        public virtual void CopyFrom(T copyFrom, bool setCode)
        {
            if (setCode) Code = copyFrom.Code;
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Calling base first keeps any rules registered by base classes.
            BusinessRules.AddRule(new ValidateCodeRule(CodeProperty));
        }

        /// <summary>
        /// RunLocal makes the data portal run this create on the calling side instead of sending it
        /// to a server.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // BypassPropertyChecks sets the empty code without running rules, so a new object does
            // not start with a broken required-code rule from this assignment.
            using (BypassPropertyChecks)
            {
                Code = string.Empty;
            }
            base.DataPortal_Create();
        }

        protected override void Child_Create()
        {
            using (BypassPropertyChecks)
            {
                Code = string.Empty;
            }
            base.Child_Create();
        }

        #endregion Overrides

        #region Methods

        protected void FromIdCodeDto(IdCodeDto dto)
        {
            FromIdDto(dto);
            // ToStringEmpty is applied to the DTO code before it goes through the Code setter, so
            // the setter's rule checks run.
            Code = dto.Code.ToStringEmpty();
        }

        protected void ToIdCodeDto(IdCodeDto dto)
        {
            ToIdDto(dto);
            using (BypassPropertyChecks)
            {
                // The code is passed through ToNullable before it is written to the DTO.
                dto.Code = Code.ToNullable();
            }
        }

        /// <summary>
        /// Code must be non-null because Trim is called on it; rules are bypassed so trimming alone
        /// does not re-run validation.
        /// </summary>
        protected virtual void SanitiseValues()
        {
            using (BypassPropertyChecks)
            {
                Code = Code.Trim();
            }
        }

        #endregion Methods

        #region Rules

        public class ValidateCodeRule : BusinessRule
        {
            public ValidateCodeRule(IPropertyInfo primaryProperty)
            {
                PrimaryProperty = primaryProperty;
                InputProperties.Add(primaryProperty);
            }

            protected override void Execute(IRuleContext context)
            {
                // Child objects are exempt, so only root objects must have a code.
                T target = (T)context.Target;
                if (target.IsChild)
                    return;

                string propertyValue = target.Code;
                // Example: a root object with Code "" gets the standard required message with the
                // Code property's friendly name.
                if (string.IsNullOrEmpty(propertyValue)) context.AddErrorResultRequiredRule(PrimaryProperty);
            }
        }

        #endregion Rules
    }
}
