namespace RalnoVel.TelriRex.Business
{
  using System;

  using Csla;
  using Dravidor.Business;
  using Dravidor.Business.Csla;
  using Dravidor.CslaExtensions;

  using CslaManagerRules = Csla.Rules.CommonRules;

  /// <summary>
  /// Provides base class for a <see cref= "RalnoVel.TelriRex.Business.RevUpManager"/> business object.
  /// </summary>
  [Serializable]
  public abstract class RevUpManagerBase<T>
    : CtBusinessBase<T>, IRevUpManager, IDrawingOperators
    where T : RevUpManagerBase<T>
  {
    #region Business Properties and Methods

    #region RevUpManagerBase

    #region NewRevisionType

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.NewRevisionType"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<RevUpType> NewRevisionTypeProperty = RP<RevUpType>(p => p.NewRevisionType, StringsCtb.NewRevisionType);

    /// <summary>
    /// New objects start as work in progress. Only a later assignment to NewRevisionType triggers
    /// the check-approved defaults and the status reset.
    /// </summary>
    private RevUpType m_revUpType = RevUpType.WorkInProgress;

    /// <summary>
    /// Gets or sets the new drawing revision type.
    /// </summary>
    /// <value>An item of type <see cref="RevUpType"/> value representing the new drawing revision type.</value>
    public RevUpType NewRevisionType
    {
      get
      {
        return GetProperty(NewRevisionTypeProperty, m_revUpType);
      }
      set
      {
        // The value is stored before the side effects below run, because Status and the Issue*
        // properties read m_revUpType and must see the new type.
        SetProperty(NewRevisionTypeProperty, ref m_revUpType, value);

        // A check-approved revision needs a checker and a date. Only blanks are filled, so
        // anything the operator has already entered is kept.
        if (value == RevUpType.CheckApproved)
        {
          // The saved checker code is assigned through the CheckedBy setter, so it also sets
          // HasCheckedDate and pulls in that operator's certification and signature. An empty
          // saved code changes nothing.
          if (m_checkedBy == String.Empty)
            CheckedBy = CtSettings.Default.CheckedByOperatorCode;

          // If a checked date was already flagged, the date the operator picked is kept and not
          // reset to today.
          if (!m_hasCheckedDate)
          {
            HasCheckedDate = true;
            CheckedDate = DateTime.Today;
          }
        }

        // A custom status is cleared on every type change, so the status always falls back to the
        // default for the new type. If there was no custom status, the stored value is unchanged,
        // so the event is raised by hand, because the Status getter computes a different default
        // for the new type.
        if (m_status != String.Empty)
          Status = String.Empty;
        else
          OnPropertyChanged(StatusProperty);

        // Hook for derived classes. It runs last, so overrides see the checked fields and status
        // already updated.
        OnNewRevisionTypeChanged();
      }
    }

    /// <summary>
    /// Called after the value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.NewRevisionType"/> property has been changed.
    /// </summary>
    protected virtual void OnNewRevisionTypeChanged()
    {
    }

    /// <summary>
    /// Gets a list of new drawing revision types.
    /// </summary>
    /// <value>A <see cref="DisplayValueItems"/> containing a display value item for each revision type.</value>
    public virtual DisplayValueItems RevUpTypeList
    {
      get
      {
        // The list is built with the current type passed in, so what it contains can depend on the
        // type currently selected.
        return RevUpTypeExtensions.GetList(m_revUpType);
      }
    }

    /// <summary>
    /// <c>true</c> if the new drawing revision type
    /// requires a public issue record to be added. Otherwise, <c>false</c>.
    /// </summary>
    public bool IsNewRevisionTypePublicIssue
    {
      get
      {
        // Every Issue* property and the issue validation rules depend on this flag. When it is
        // false they read as empty and their setters ignore input.
        return m_revUpType.IsPublicIssue();
      }
    }

    /// <summary>
    /// <c>true</c> if the new drawing revision type is not None. Otherwise, <c>false</c>.
    /// </summary>
    public bool IsNewRevisionTypeNotNone
    {
      get
      {
        return m_revUpType != RevUpType.None;
      }
    }

    #endregion // NewRevisionType

    #region Operators

    /// <summary>
    /// Saves the previously used operator's initials, for each operator role, as a global setting.
    /// </summary>
    /// <returns>Nothing.</returns>
    public void SaveOperatorCodes()
    {
      // All six codes are written, including empty ones, so a blank role here also clears the code
      // remembered for the next session.
      CtSettings settings = CtSettings.Default;
      settings.CheckedByOperatorCode = m_checkedBy;
      settings.ApprovedByOperatorCode = m_approvedBy;
      settings.DesignedByOperatorCode = m_designedBy;
      settings.VerifiedByOperatorCode = m_verifiedBy;
      settings.DirectedByOperatorCode = m_directedBy;
      settings.AuthorisedByOperatorCode = m_authorisedBy;
      // Nothing is persisted until Save runs. NewRevisionType reads CheckedByOperatorCode from
      // these settings.
      settings.Save();
    }

    /// <summary>
    /// Called only for a real change to a non-empty code. The date flag is set even when the code
    /// matches no known operator.
    /// </summary>
    private void OnOperatorChanged(DrawingOperator type, string code)
    {
      SetHasDate(type);

      // Looks up the operator from the shared cached list, not from the OperatorList property of
      // this object.
      var list = ListCache.Operator.Get();
      var info = list.GetOperatorInfo(code);

      // An unknown code keeps the typed initials and the date flag, and leaves the certification
      // and signature as they were.
      if (info == null)
        return;

      // The certification and signature are only overwritten when the new operator has one. If the
      // new operator has none, the previous operator's value stays in place.
      if (info.HasCertification)
        SetCertification(type, info.Certification);

      if (info.HasSignature)
        SetSignature(type, info.Signature);
    }

    /// <summary>
    /// Maps each role to its own date flag. A role with no case here is ignored.
    /// </summary>
    private void SetHasDate(DrawingOperator type)
    {
      switch (type)
      {
        case DrawingOperator.Checked:
          HasCheckedDate = true;
          break;
        case DrawingOperator.Approved:
          HasApprovedDate = true;
          break;
        case DrawingOperator.Designed:
          HasDesignedDate = true;
          break;
        case DrawingOperator.Verified:
          HasVerifiedDate = true;
          break;
        case DrawingOperator.Directed:
          HasDirectedDate = true;
          break;
        case DrawingOperator.Authorised:
          HasAuthorisedDate = true;
          break;
      }
    }

    /// <summary>
    /// Maps each role to its own certification property, so the usual property change and
    /// validation still run.
    /// </summary>
    private void SetCertification(DrawingOperator type, string value)
    {
      switch (type)
      {
        case DrawingOperator.Checked:
          CheckedCertification = value;
          break;
        case DrawingOperator.Approved:
          ApprovedCertification = value;
          break;
        case DrawingOperator.Designed:
          DesignedCertification = value;
          break;
        case DrawingOperator.Verified:
          VerifiedCertification = value;
          break;
        case DrawingOperator.Directed:
          DirectedCertification = value;
          break;
        case DrawingOperator.Authorised:
          AuthorisedCertification = value;
          break;
      }
    }

    /// <summary>
    /// Maps each role to its own signature property, so the usual property change and validation
    /// still run.
    /// </summary>
    private void SetSignature(DrawingOperator type, string value)
    {
      switch (type)
      {
        case DrawingOperator.Checked:
          CheckedSignature = value;
          break;
        case DrawingOperator.Approved:
          ApprovedSignature = value;
          break;
        case DrawingOperator.Designed:
          DesignedSignature = value;
          break;
        case DrawingOperator.Verified:
          VerifiedSignature = value;
          break;
        case DrawingOperator.Directed:
          DirectedSignature = value;
          break;
        case DrawingOperator.Authorised:
          AuthorisedSignature = value;
          break;
      }
    }

    #region CheckedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> CheckedByProperty = RP<string>(p => p.CheckedBy, StringsCtb.CheckedBy);

    /// <summary>
	  /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedBy"/> property.
	  /// </summary>
    private string m_checkedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator who checked the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string CheckedBy
    {
      get
      {
        return GetProperty(CheckedByProperty, m_checkedBy);
      }
      set
      {
        // Returning early on an unchanged value keeps any certification or signature the user
        // edited from being overwritten by the operator lookup again.
        if (m_checkedBy == value)
          return;

        SetProperty(CheckedByProperty, ref m_checkedBy, value);

        // Clearing the initials leaves the date flag, certification and signature as they were.
        if (value != String.Empty)
          OnOperatorChanged(DrawingOperator.Checked, value);
      }
    }

    #endregion // CheckedBy

    #region HasCheckedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.HasCheckedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> HasCheckedDateProperty = RP<bool>(p => p.HasCheckedDate, StringsCtb.CheckedDate);

    private bool m_hasCheckedDate;

    /// <summary>
    /// Gets or sets a value indicating whether the operator who checked the drawing provided a date.
    /// </summary>
    /// <value><c>true</c> if the checked date was provided. Otherwise, <c>false</c>.</value>
    public bool HasCheckedDate
    {
      get
      {
        return GetProperty(HasCheckedDateProperty, m_hasCheckedDate);
      }
      set
      {
        // Skipping unchanged values also avoids a needless CheckedDate notification.
        if (m_hasCheckedDate == value)
          return;

        SetProperty(HasCheckedDateProperty, ref m_hasCheckedDate, value);
        // The CheckedDate editor depends on this flag, so bindings are told to refresh it. The
        // other roles' flags raise no such extra event.
        OnPropertyChanged(CheckedDateProperty);
      }
    }

    #endregion // HasCheckedDate

    #region CheckedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<DateTime> CheckedDateProperty = RP<DateTime>(p => p.CheckedDate, StringsCtb.CheckedDate);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedDate"/> property.
    /// </summary>
    private DateTime m_checkedDate = DateTime.Today.ToUniversalTime();

    /// <summary>
    /// Gets or sets the date that the drawing was checked.
    /// </summary>
    /// <value>The <see cref= "DateTime"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedDate"/> property.</value>
    [RangeDate]
    public DateTime CheckedDate
    {
      set
      {
        // Dates are stored in UTC and shown in local time. At UTC+10, for example, local midnight
        // on the 5th is stored as 14:00 UTC on the 4th and shows as midnight on the 5th again.
        SetProperty(CheckedDateProperty, ref m_checkedDate, value.ToUniversalTime());
      }
      get
      {
        // This reads the field directly rather than through GetProperty, so read authorization is
        // not checked for this property.
        return m_checkedDate.ToLocalTime();
      }
    }

    #endregion // CheckedDate

    #region CheckedCertification

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedCertification"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> CheckedCertificationProperty = RP<string>(p => p.CheckedCertification, StringsCtb.CheckedCertification);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedCertification"/> property.
    /// </summary>
    private string m_checkedCertification = String.Empty;

    /// <summary>
    /// Gets or sets the certification of the operator who checked the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedCertification"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string CheckedCertification
    {
      get
      {
        return GetProperty(CheckedCertificationProperty, m_checkedCertification);
      }
      set
      {
        SetProperty(CheckedCertificationProperty, ref m_checkedCertification, value);
      }
    }

    #endregion // CheckedCertification

    #region CheckedSignature

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedSignature"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> CheckedSignatureProperty = RP<string>(p => p.CheckedSignature, StringsCtb.CheckedSignature);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedSignature"/> property.
    /// </summary>
    private string m_checkedSignature = String.Empty;

    /// <summary>
    /// Gets or sets the signature of the operator who checked the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CheckedSignature"/> property.</value>
    public string CheckedSignature
    {
      get
      {
        return GetProperty(CheckedSignatureProperty, m_checkedSignature);
      }
      set
      {
        SetProperty(CheckedSignatureProperty, ref m_checkedSignature, value);
      }
    }

    #endregion // CheckedSignature

    #region ApprovedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> ApprovedByProperty = RP<string>(p => p.ApprovedBy, StringsCtb.ApprovedBy);

    /// <summary>
	  /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedBy"/> property.
	  /// </summary>
    private string m_approvedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator who approved the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string ApprovedBy
    {
      get
      {
        return GetProperty(ApprovedByProperty, m_approvedBy);
      }
      set
      {
        // An unchanged value returns early, so a repeated assignment does not rerun the operator
        // lookup.
        if (m_approvedBy == value)
          return;

        SetProperty(ApprovedByProperty, ref m_approvedBy, value);

        // Clearing the initials does not reset the approved date flag, certification or signature.
        if (value != String.Empty)
          OnOperatorChanged(DrawingOperator.Approved, value);
      }
    }

    #endregion // ApprovedBy

    #region HasApprovedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.HasApprovedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> HasApprovedDateProperty = RP<bool>(p => p.HasApprovedDate, StringsCtb.ApprovedDate);

    private bool m_hasApprovedDate;

    /// <summary>
    /// Gets or sets a value indicating whether the operator who approved the drawing provided a date.
    /// </summary>
    /// <value><c>true</c> if the approved date was provided. Otherwise, <c>false</c>.</value>
    public bool HasApprovedDate
    {
      get
      {
        return GetProperty(HasApprovedDateProperty, m_hasApprovedDate);
      }
      set
      {
        SetProperty(HasApprovedDateProperty, ref m_hasApprovedDate, value);
      }
    }

    #endregion // HasApprovedDate

    #region ApprovedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<DateTime> ApprovedDateProperty = RP<DateTime>(p => p.ApprovedDate, StringsCtb.ApprovedDate);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedDate"/> property.
    /// </summary>
    private DateTime m_approvedDate = DateTime.Today.ToUniversalTime();

    /// <summary>
    /// Gets or sets the date that the drawing was approved.
    /// </summary>
    /// <value>The <see cref= "DateTime"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedDate"/> property.</value>
    [RangeDate]
    public DateTime ApprovedDate
    {
      set
      {
        // Stored in UTC and shown in local time, in the same way as CheckedDate.
        SetProperty(ApprovedDateProperty, ref m_approvedDate, value.ToUniversalTime());
      }
      get
      {
        return m_approvedDate.ToLocalTime();
      }
    }

    #endregion // ApprovedDate

    #region ApprovedCertification

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedCertification"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> ApprovedCertificationProperty = RP<string>(p => p.ApprovedCertification, StringsCtb.ApprovedCertification);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedCertification"/> property.
    /// </summary>
    private string m_approvedCertification = String.Empty;

    /// <summary>
    /// Gets or sets the certification of the operator who approved the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedCertification"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string ApprovedCertification
    {
      get
      {
        return GetProperty(ApprovedCertificationProperty, m_approvedCertification);
      }
      set
      {
        SetProperty(ApprovedCertificationProperty, ref m_approvedCertification, value);
      }
    }

    #endregion // ApprovedCertification

    #region ApprovedSignature

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedSignature"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> ApprovedSignatureProperty = RP<string>(p => p.ApprovedSignature, StringsCtb.ApprovedSignature);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedSignature"/> property.
    /// </summary>
    private string m_approvedSignature = String.Empty;

    /// <summary>
    /// Gets or sets the signature of the operator who approved the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.ApprovedSignature"/> property.</value>
    public string ApprovedSignature
    {
      get
      {
        return GetProperty(ApprovedSignatureProperty, m_approvedSignature);
      }
      set
      {
        SetProperty(ApprovedSignatureProperty, ref m_approvedSignature, value);
      }
    }

    #endregion // ApprovedSignature

    #region DesignedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> DesignedByProperty = RP<string>(p => p.DesignedBy, StringsCtb.DesignedBy);

    /// <summary>
	  /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedBy"/> property.
	  /// </summary>
    private string m_designedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator who was responsible for the design.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string DesignedBy
    {
      get
      {
        return GetProperty(DesignedByProperty, m_designedBy);
      }
      set
      {
        // An unchanged value returns early, so a repeated assignment does not rerun the operator
        // lookup.
        if (m_designedBy == value)
          return;

        SetProperty(DesignedByProperty, ref m_designedBy, value);

        // Clearing the initials does not reset the designed date flag, certification or signature.
        if (value != String.Empty)
          OnOperatorChanged(DrawingOperator.Designed, value);
      }
    }

    #endregion // DesignedBy

    #region HasDesignedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.HasDesignedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> HasDesignedDateProperty = RP<bool>(p => p.HasDesignedDate, StringsCtb.DesignedDate);

    private bool m_hasDesignedDate;

    /// <summary>
    /// Gets or sets a value indicating whether the operator who was responsible for the design provided a date.
    /// </summary>
    /// <value><c>true</c> if the design date was provided. Otherwise, <c>false</c>.</value>
    public bool HasDesignedDate
    {
      get
      {
        return GetProperty(HasDesignedDateProperty, m_hasDesignedDate);
      }
      set
      {
        SetProperty(HasDesignedDateProperty, ref m_hasDesignedDate, value);
      }
    }

    #endregion // HasDesignedDate

    #region DesignedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DesignedDateProperty = RP<DateTime>(p => p.DesignedDate, StringsCtb.DesignedDate);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedDate"/> property.
    /// </summary>
    private DateTime m_designedDate = DateTime.Today.ToUniversalTime();

    /// <summary>
    /// Gets or sets the date that the drawing was designed.
    /// </summary>
    /// <value>The <see cref= "DateTime"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedDate"/> property.</value>
    [RangeDate]
    public DateTime DesignedDate
    {
      set
      {
        // Stored in UTC and shown in local time, in the same way as CheckedDate.
        SetProperty(DesignedDateProperty, ref m_designedDate, value.ToUniversalTime());
      }
      get
      {
        return m_designedDate.ToLocalTime();
      }
    }

    #endregion // DesignedDate

    #region DesignedCertification

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedCertification"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> DesignedCertificationProperty = RP<string>(p => p.DesignedCertification, StringsCtb.DesignedCertification);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedCertification"/> property.
    /// </summary>
    private string m_designedCertification = String.Empty;

    /// <summary>
    /// Gets or sets the certification of the operator who was responsible for the design.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedCertification"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string DesignedCertification
    {
      get
      {
        return GetProperty(DesignedCertificationProperty, m_designedCertification);
      }
      set
      {
        SetProperty(DesignedCertificationProperty, ref m_designedCertification, value);
      }
    }

    #endregion // DesignedCertification

    #region DesignedSignature

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedSignature"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> DesignedSignatureProperty = RP<string>(p => p.DesignedSignature, StringsCtb.DesignedSignature);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedSignature"/> property.
    /// </summary>
    private string m_designedSignature = String.Empty;

    /// <summary>
    /// Gets or sets the signature of the operator who was responsible for the design.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DesignedSignature"/> property.</value>
    public string DesignedSignature
    {
      get
      {
        return GetProperty(DesignedSignatureProperty, m_designedSignature);
      }
      set
      {
        SetProperty(DesignedSignatureProperty, ref m_designedSignature, value);
      }
    }

    #endregion // DesignedSignature

    #region VerifiedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> VerifiedByProperty = RP<string>(p => p.VerifiedBy, StringsCtb.VerifiedBy);

    /// <summary>
	  /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedBy"/> property.
	  /// </summary>
	  private string m_verifiedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator who verified the drawing and/or its contents.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string VerifiedBy
    {
      get
      {
        return GetProperty(VerifiedByProperty, m_verifiedBy);
      }
      set
      {
        // An unchanged value returns early, so a repeated assignment does not rerun the operator
        // lookup.
        if (m_verifiedBy == value)
          return;

        SetProperty(VerifiedByProperty, ref m_verifiedBy, value);

        // Clearing the initials does not reset the verified date flag, certification or signature.
        if (value != String.Empty)
          OnOperatorChanged(DrawingOperator.Verified, value);
      }
    }

    #endregion // VerifiedBy

    #region HasVerifiedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.HasVerifiedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> HasVerifiedDateProperty = RP<bool>(p => p.HasVerifiedDate, StringsCtb.VerifiedDate);

    private bool m_hasVerifiedDate;

    /// <summary>
    /// Gets or sets a value indicating whether the operator who verified the drawing and/or its contents provided a date.
    /// </summary>
    /// <value><c>true</c> if the verified date was provided. Otherwise, <c>false</c>.</value>
    public bool HasVerifiedDate
    {
      get
      {
        return GetProperty(HasVerifiedDateProperty, m_hasVerifiedDate);
      }
      set
      {
        SetProperty(HasVerifiedDateProperty, ref m_hasVerifiedDate, value);
      }
    }

    #endregion // HasVerifiedDate

    #region VerifiedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<DateTime> VerifiedDateProperty = RP<DateTime>(p => p.VerifiedDate, StringsCtb.VerifiedDate);

    /// <summary>
    /// The default is today's local midnight, converted to UTC so that the getter turns it back
    /// into today.
    /// </summary>
    private DateTime m_verifiedDate = DateTime.Today.ToUniversalTime();

    /// <summary>
    /// Gets or sets the date that the drawing was verified.
    /// </summary>
    /// <value>The <see cref= "DateTime"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedDate"/> property.</value>
    [RangeDate]
    public DateTime VerifiedDate
    {
      set
      {
        // Stored in UTC and shown in local time, in the same way as CheckedDate.
        SetProperty(VerifiedDateProperty, ref m_verifiedDate, value.ToUniversalTime());
      }
      get
      {
        return m_verifiedDate.ToLocalTime();
      }
    }

    #endregion // VerifiedDate

    #region VerifiedCertification

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedCertification"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> VerifiedCertificationProperty = RP<string>(p => p.VerifiedCertification, StringsCtb.VerifiedCertification);

    private string m_verifiedCertification = String.Empty;

    /// <summary>
    /// Gets or sets the certification of the operator who verified the drawing and/or its contents.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedCertification"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string VerifiedCertification
    {
      get
      {
        return GetProperty(VerifiedCertificationProperty, m_verifiedCertification);
      }
      set
      {
        SetProperty(VerifiedCertificationProperty, ref m_verifiedCertification, value);
      }
    }

    #endregion // VerifiedCertification

    #region VerifiedSignature

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedSignature"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> VerifiedSignatureProperty = RP<string>(p => p.VerifiedSignature, StringsCtb.VerifiedSignature);

    private string m_verifiedSignature = String.Empty;

    /// <summary>
    /// Gets or sets the signature of the operator who verified the drawing and/or its contents.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.VerifiedSignature"/> property.</value>
    public string VerifiedSignature
    {
      get
      {
        return GetProperty(VerifiedSignatureProperty, m_verifiedSignature);
      }
      set
      {
        SetProperty(VerifiedSignatureProperty, ref m_verifiedSignature, value);
      }
    }

    #endregion // VerifiedSignature

    #region DirectedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> DirectedByProperty = RP<string>(p => p.DirectedBy, StringsCtb.DirectedBy);

    private string m_directedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator who directed the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string DirectedBy
    {
      get
      {
        return GetProperty(DirectedByProperty, m_directedBy);
      }
      set
      {
        // An unchanged value returns early, so a repeated assignment does not rerun the operator
        // lookup.
        if (m_directedBy == value)
          return;

        SetProperty(DirectedByProperty, ref m_directedBy, value);

        // Clearing the initials does not reset the directed date flag, certification or signature.
        if (value != String.Empty)
          OnOperatorChanged(DrawingOperator.Directed, value);
      }
    }

    #endregion // DirectedBy

    #region HasDirectedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.HasDirectedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> HasDirectedDateProperty = RP<bool>(p => p.HasDirectedDate, StringsCtb.DirectedDate);

    private bool m_hasDirectedDate;

    /// <summary>
    /// Gets or sets a value indicating whether the operator who directed the drawing provided a date.
    /// </summary>
    /// <value><c>true</c> if the directed date was provided. Otherwise, <c>false</c>.</value>
    public bool HasDirectedDate
    {
      get
      {
        return GetProperty(HasDirectedDateProperty, m_hasDirectedDate);
      }
      set
      {
        SetProperty(HasDirectedDateProperty, ref m_hasDirectedDate, value);
      }
    }

    #endregion // HasDirectedDate

    #region DirectedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<DateTime> DirectedDateProperty = RP<DateTime>(p => p.DirectedDate, StringsCtb.DirectedDate);

    private DateTime m_directedDate = DateTime.Today.ToUniversalTime();

    /// <summary>
    /// Gets or sets the date that the drawing was directed.
    /// </summary>
    /// <value>The <see cref= "DateTime"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedDate"/> property.</value>
    [RangeDate]
    public DateTime DirectedDate
    {
      set
      {
        // Stored in UTC and shown in local time, in the same way as CheckedDate.
        SetProperty(DirectedDateProperty, ref m_directedDate, value.ToUniversalTime());
      }
      get
      {
        return m_directedDate.ToLocalTime();
      }
    }

    #endregion // DirectedDate

    #region DirectedCertification

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedCertification"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> DirectedCertificationProperty = RP<string>(p => p.DirectedCertification, StringsCtb.DirectedCertification);

    private string m_directedCertification = String.Empty;

    /// <summary>
    /// Gets or sets the certification of the operator who directed the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedCertification"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string DirectedCertification
    {
      get
      {
        return GetProperty(DirectedCertificationProperty, m_directedCertification);
      }
      set
      {
        SetProperty(DirectedCertificationProperty, ref m_directedCertification, value);
      }
    }

    #endregion // DirectedCertification

    #region DirectedSignature

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedSignature"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> DirectedSignatureProperty = RP<string>(p => p.DirectedSignature, StringsCtb.DirectedSignature);

    private string m_directedSignature = String.Empty;

    /// <summary>
    /// Gets or sets the signature of the operator who directed the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.DirectedSignature"/> property.</value>
    public string DirectedSignature
    {
      get
      {
        return GetProperty(DirectedSignatureProperty, m_directedSignature);
      }
      set
      {
        SetProperty(DirectedSignatureProperty, ref m_directedSignature, value);
      }
    }

    #endregion // DirectedSignature

    #region AuthorisedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorisedByProperty = RP<string>(p => p.AuthorisedBy, StringsCtb.AuthorisedBy);

    private string m_authorisedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator who authorised the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string AuthorisedBy
    {
      get
      {
        return GetProperty(AuthorisedByProperty, m_authorisedBy);
      }
      set
      {
        // An unchanged value returns early, so a repeated assignment does not rerun the operator
        // lookup.
        if (m_authorisedBy == value)
          return;

        SetProperty(AuthorisedByProperty, ref m_authorisedBy, value);

        // Clearing the initials does not reset the authorised date flag, certification or
        // signature.
        if (value != String.Empty)
          OnOperatorChanged(DrawingOperator.Authorised, value);
      }
    }

    #endregion // AuthorisedBy

    #region HasAuthorisedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.HasAuthorisedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> HasAuthorisedDateProperty = RP<bool>(p => p.HasAuthorisedDate, StringsCtb.AuthorisedDate);

    private bool m_hasAuthorisedDate;

    /// <summary>
    /// Gets or sets a value indicating whether the operator who authorised the drawing provided a date.
    /// </summary>
    /// <value><c>true</c> if the authorised date was provided. Otherwise, <c>false</c>.</value>
    public bool HasAuthorisedDate
    {
      get
      {
        return GetProperty(HasAuthorisedDateProperty, m_hasAuthorisedDate);
      }
      set
      {
        SetProperty(HasAuthorisedDateProperty, ref m_hasAuthorisedDate, value);
      }
    }

    #endregion // HasAuthorisedDate

    #region AuthorisedDate

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedDate"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<DateTime> AuthorisedDateProperty = RP<DateTime>(p => p.AuthorisedDate, StringsCtb.AuthorisedDate);

    private DateTime m_authorisedDate = DateTime.Today.ToUniversalTime();

    /// <summary>
    /// Gets or sets the date that the drawing was authorised.
    /// </summary>
    /// <value>The <see cref= "DateTime"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedDate"/> property.</value>
    [RangeDate]
    public DateTime AuthorisedDate
    {
      set
      {
        // Stored in UTC and shown in local time, in the same way as CheckedDate.
        SetProperty(AuthorisedDateProperty, ref m_authorisedDate, value.ToUniversalTime());
      }
      get
      {
        return m_authorisedDate.ToLocalTime();
      }
    }

    #endregion // AuthorisedDate

    #region AuthorisedCertification

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedCertification"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorisedCertificationProperty = RP<string>(p => p.AuthorisedCertification, StringsCtb.AuthorisedCertification);

    private string m_authorisedCertification = String.Empty;

    /// <summary>
    /// Gets or sets the certification of the operator who authorised the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedCertification"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string AuthorisedCertification
    {
      get
      {
        return GetProperty(AuthorisedCertificationProperty, m_authorisedCertification);
      }
      set
      {
        SetProperty(AuthorisedCertificationProperty, ref m_authorisedCertification, value);
      }
    }

    #endregion // AuthorisedCertification

    #region AuthorisedSignature

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedSignature"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> AuthorisedSignatureProperty = RP<string>(p => p.AuthorisedSignature, StringsCtb.AuthorisedSignature);

    private string m_authorisedSignature = String.Empty;

    /// <summary>
    /// Gets or sets the signature of the operator who authorised the drawing.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.AuthorisedSignature"/> property.</value>
    public string AuthorisedSignature
    {
      get
      {
        return GetProperty(AuthorisedSignatureProperty, m_authorisedSignature);
      }
      set
      {
        SetProperty(AuthorisedSignatureProperty, ref m_authorisedSignature, value);
      }
    }

    #endregion // AuthorisedSignature

    #endregion // Operators

    #region Drawing Issues

    #region Status

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.Status"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> StatusProperty = RP<string>(p => p.Status, StringsBiz.Status);

    /// <summary>
    /// An empty string here means no custom status has been entered, and the getter then computes
    /// the default.
    /// </summary>
    private string m_status = String.Empty;

    /// <summary>
    /// Gets or sets the custom drawing status.
    /// </summary>
    /// <value>An item of the <see cref="string"/> value representing the status.</value>
    [System.ComponentModel.DataAnnotations.StringLength(50)]
    public string Status
    {
      get
      {
        // With no custom status, the result comes from the project and the current revision type,
        // so it changes whenever NewRevisionType changes.
        return (m_status == String.Empty) ? DrawingRevision.GetDefaultStatus(Project, m_revUpType) : GetProperty(StatusProperty, m_status);
      }
      set
      {
        SetProperty(StatusProperty, ref m_status, value);
      }
    }

    /// <summary>
    /// Sets the drawing revision <see cref= "Status"/> back to the default for the revision type.
    /// </summary>
    public void UseDefaultStatus()
    {
      // Setting the field to null first makes the assignment below a real change, so SetProperty
      // raises a notification and reruns the rules even when the status was already empty.
      if (m_status == String.Empty)
        m_status = null;

      // Stores an empty string, which the getter reads as "use the default status".
      Status = String.Empty;
    }

    /// <summary>
    /// Gets a value indicating whether a custom status has been entered.
    /// </summary>
    /// <value><c>true</c> if custom <see cref= "Status"/>; otherwise, <c>false</c>.</value>
    public bool IsCustomStatus
    {
      get
      {
        // Compares only against the empty string, so the null set briefly by UseDefaultStatus
        // would count as custom.
        return (m_status != String.Empty);
      }
    }

    #endregion // Status

    #region IssueDescription

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueDescription"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> IssueDescriptionProperty = RP<string>(p => p.IssueDescription, StringsBiz.Description);

    /// <summary>
    /// An empty string means the default description for the revision type is used.
    /// </summary>
    private string m_issueDescription = String.Empty;

    /// <summary>
    /// Gets or sets the description of the public issue.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueDescription"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(255)]
    public string IssueDescription
    {
      get
      {
        // When the revision is not a public issue, the description always reads as empty, whatever
        // value is stored.
        if (!IsNewRevisionTypePublicIssue)
          return String.Empty;
        else
          return (m_issueDescription != String.Empty) ? GetProperty(IssueDescriptionProperty, m_issueDescription) : DrawingRevision.GetDefaultDescription(m_revUpType, m_project);
      }
      set
      {
        // Input is dropped silently unless the revision is a public issue. Set NewRevisionType
        // before the issue fields, or their values are lost.
        if (IsNewRevisionTypePublicIssue)
          SetProperty(IssueDescriptionProperty, ref m_issueDescription, value);
      }
    }

    /// <summary>
    /// Sets the drawing revision <see cref= "IssueDescription"/> back to the default for the revision type.
    /// </summary>
    public void UseDefaultIssueDescription()
    {
      // Setting the field to null first makes the assignment below a real change, so notification
      // and rules run even when the field was already empty.
      if (m_issueDescription == String.Empty)
        m_issueDescription = null;

      // This has no effect unless the revision is a public issue, because the setter ignores input
      // otherwise.
      IssueDescription = String.Empty;
    }

    #endregion // IssueDescription

    #region IssueDrawnBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueDrawnBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> IssueDrawnByProperty = RP<string>(p => p.IssueDrawnBy, StringsCtb.IssueDrawnBy);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueDrawnBy"/> property.
    /// </summary>
    private string m_issueDrawnBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator named on the public drawing record as having drawn.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueDrawnBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string IssueDrawnBy
    {
      get
      {
        // The stored initials are kept but hidden while the revision is not a public issue, and
        // they reappear if the type switches back.
        return (IsNewRevisionTypePublicIssue) ? GetProperty(IssueDrawnByProperty, m_issueDrawnBy) : String.Empty;
      }
      set
      {
        // Input is ignored for a revision that is not a public issue, so the value set by
        // DataPortal_Create stays in place.
        if (IsNewRevisionTypePublicIssue)
          SetProperty(IssueDrawnByProperty, ref m_issueDrawnBy, value);
      }
    }

    #endregion // IssueDrawnBy

    #region IssueCheckedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueCheckedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> IssueCheckedByProperty = RP<string>(p => p.IssueCheckedBy, StringsCtb.IssueCheckedBy);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueCheckedBy"/> property.
    /// </summary>
    private string m_issueCheckedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator named on the public drawing record as having checked.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueCheckedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string IssueCheckedBy
    {
      get
      {
        // The stored initials are hidden, not cleared, while the revision is not a public issue.
        return (IsNewRevisionTypePublicIssue) ? GetProperty(IssueCheckedByProperty, m_issueCheckedBy) : String.Empty;
      }
      set
      {
        // Input is ignored for a revision that is not a public issue.
        if (IsNewRevisionTypePublicIssue)
          SetProperty(IssueCheckedByProperty, ref m_issueCheckedBy, value);
      }
    }

    #endregion // IssueCheckedBy

    #region IssueApprovedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueApprovedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> IssueApprovedByProperty = RP<string>(p => p.IssueApprovedBy, StringsCtb.IssueApprovedBy);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueApprovedBy"/> property.
    /// </summary>
    private string m_issueApprovedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator named on the public drawing record as having approved.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueApprovedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string IssueApprovedBy
    {
      get
      {
        // The stored initials are hidden, not cleared, while the revision is not a public issue.
        return (IsNewRevisionTypePublicIssue) ? GetProperty(IssueApprovedByProperty, m_issueApprovedBy) : String.Empty;
      }
      set
      {
        // Input is ignored for a revision that is not a public issue.
        if (IsNewRevisionTypePublicIssue)
          SetProperty(IssueApprovedByProperty, ref m_issueApprovedBy, value);
      }
    }

    #endregion // IssueApprovedBy

    #region IssueVerifiedBy

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueVerifiedBy"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> IssueVerifiedByProperty = RP<string>(p => p.IssueVerifiedBy, StringsCtb.IssueVerifiedBy);

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueVerifiedBy"/> property.
    /// </summary>
    private string m_issueVerifiedBy = String.Empty;

    /// <summary>
    /// Gets or sets the initials of the operator named on the public drawing record as having verified.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.IssueVerifiedBy"/> property.</value>
    [System.ComponentModel.DataAnnotations.StringLength(20)]
    public string IssueVerifiedBy
    {
      get
      {
        // The stored initials are hidden, not cleared, while the revision is not a public issue.
        return (IsNewRevisionTypePublicIssue) ? GetProperty(IssueVerifiedByProperty, m_issueVerifiedBy) : String.Empty;
      }
      set
      {
        // Input is ignored for a revision that is not a public issue.
        if (IsNewRevisionTypePublicIssue)
          SetProperty(IssueVerifiedByProperty, ref m_issueVerifiedBy, value);
      }
    }

    #endregion // IssueVerifiedBy

    #endregion // Drawing Issues

    #region Notes

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.Notes"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<string> NotesProperty = RP<string>(p => p.Notes, StringsBiz.Notes);

    /// <summary>
	  /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.Notes"/> property.
	  /// </summary>
	  private string m_notes = String.Empty;

    /// <summary>
    /// Gets or sets the notes entered by the operator.
    /// </summary>
    /// <value>The <see cref= "string"/> value of the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.Notes"/> property.</value>
    public string Notes
    {
      get
      {
        return GetProperty(NotesProperty, m_notes);
      }
      set
      {
        SetProperty(NotesProperty, ref m_notes, value);
      }
    }

    #endregion // Notes

    #region RevUpManagerData

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.Project"/> property.
    /// </summary>
    [NotUndoable]
    private Project m_project;

    /// <summary>
    /// Gets the project that owns the revision manager data.
    /// </summary>
    /// <value>An item of type <see cref = "Project" />.</value>
    public Project Project
    {
      get
      {
        // Set only in DataPortal_Create. Because it is excluded from undo, cancelling an edit
        // never changes it.
        return m_project;
      }
    }

    #region OperatorList

    /// <summary>
    /// The field that backs the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.OperatorList"/> property.
    /// </summary>
    [NotUndoable]
    private OperatorList m_operatorList = null;

    /// <summary>
    /// Gets a collection of <see cref= "RalnoVel.TelriRex.Business.OperatorInfo"/> objects.
    /// </summary>
    /// <value>A <see cref= "RalnoVel.TelriRex.Business.OperatorList"/> value.</value>
    public OperatorList OperatorList
    {
      get
      {
        // Loaded on first use and then kept for the life of the object. Because it is excluded
        // from undo, n-level undo does not snapshot it.
        if (m_operatorList == null)
          m_operatorList = OperatorList.GetList();
        return m_operatorList;
      }
    }

    #endregion // OperatorList

    #region DefaultPlotSetting

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.PlotDefault"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> PlotDefaultProperty = RP<bool>(p => p.PlotDefault, StringsCtb.PlotDefault);

    private bool m_plotDefault = false;

    /// <summary>
    /// Gets the default plot setting given the current settings for a plot using the default plot setting.
    /// </summary>
    /// <value>The current default <see cref="PlotSetting"/>.</value>
    public virtual PlotSetting DefaultPlotSetting
    {
      get
      {
        // The base class has no default plot setting. Derived classes override this, and otherwise
        // HasDefaultPlotSetting is false and the name is empty.
        return null;
      }
    }

    /// <summary>
    /// Gets a value indicating whether a default plot setting is available.
    /// </summary>
    /// <value><c>true</c> if the system has a default plot setting; otherwise, <c>false</c>.</value>
    public bool HasDefaultPlotSetting
    {
      get
      {
        return DefaultPlotSetting != null;
      }
    }

    /// <summary>
    /// Gets a string containing the name of the default plot setting if available.
    /// </summary>
    /// <value>An item of type <see cref="string"/> containing the name of the default plot setting if available.</value>
    public string DefaultPlotSettingName
    {
      get
      {
        // Checking availability first keeps a null setting from being dereferenced.
        return HasDefaultPlotSetting ? DefaultPlotSetting.Name : String.Empty;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to plot using the default plot setting.
    /// </summary>
    /// <value>A value indicating whether to plot using the default plot setting.</value>
    public virtual bool PlotDefault
    {
      get
      {
        return GetProperty(PlotDefaultProperty, m_plotDefault);
      }
      set
      {
        SetProperty(PlotDefaultProperty, ref m_plotDefault, value);
      }
    }

    /// <summary>
    /// Gets the default plot setting that will be used if plotting is run,
    /// or <c>null</c> if the default plot setting has not been selected.
    /// </summary>
    /// <value>The default plot setting that will be used if plotting is run,
    /// or <c>null</c> if the default plot setting has not been selected.</value>
    public PlotSetting SelectedDefaultPlotSetting
    {
      get
      {
        // The flag alone is not enough: this still returns null if the flag is set but no setting
        // is available.
        return PlotDefault ? DefaultPlotSetting : null;
      }
    }

    #endregion // DefaultPlotSetting

    #region PdfPlotSetting

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.PlotPdf"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> PlotPdfProperty = RP<bool>(p => p.PlotPdf, StringsCtb.PlotPdf);

    private bool m_plotPdf = false;

    /// <summary>
    /// Gets the plot setting for plotting PDFs.
    /// </summary>
    /// <value>The plot setting for plotting PDFs.</value>
    public virtual PlotSetting PdfPlotSetting
    {
      get
      {
        // The base class has no PDF plot setting, so HasPdfPlotSetting is false unless a derived
        // class overrides this.
        return null;
      }
    }

    /// <summary>
    /// Gets a value indicating whether a PDF plot setting is available.
    /// </summary>
    /// <value><c>true</c> if the system has a PDF plot setting; otherwise, <c>false</c>.</value>
    public bool HasPdfPlotSetting
    {
      get
      {
        return PdfPlotSetting != null;
      }
    }

    /// <summary>
    /// Gets a string containing the name of the PDF plot setting if available.
    /// </summary>
    /// <value>An item of type <see cref="string"/> containing the name of the PDF plot setting if available.</value>
    public string PdfPlotSettingName
    {
      get
      {
        // Checking availability first keeps a null setting from being dereferenced.
        return HasPdfPlotSetting ? PdfPlotSetting.Name : String.Empty;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to plot to PDF.
    /// </summary>
    /// <value>A value indicating whether to plot to PDF.</value>
    public virtual bool PlotPdf
    {
      get
      {
        return GetProperty(PlotPdfProperty, m_plotPdf);
      }
      set
      {
        SetProperty(PlotPdfProperty, ref m_plotPdf, value);
      }
    }

    /// <summary>
    /// Gets the PDF plot setting that will be used if plotting is run,
    /// or <c>null</c> if the PDF plot setting has not been selected.
    /// </summary>
    /// <value>The PDF plot setting that will be used if plotting is run,
    /// or <c>null</c> if the PDF plot setting has not been selected.</value>
    public PlotSetting SelectedPdfPlotSetting
    {
      get
      {
        // This returns null when PDF output is not selected, or when it is selected but no setting
        // is available.
        return PlotPdf ? PdfPlotSetting : null;
      }
    }

    #endregion // PdfPlotSetting

    #region DwfPlotSetting

    /// <summary>
    /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.PlotDwf"/> property and
    /// provides it with metadata.
    /// </summary>
    public static readonly PropertyInfo<bool> PlotDwfProperty = RP<bool>(p => p.PlotDwf, StringsCtb.PlotDwf);

    private bool m_plotDwf = false;

    /// <summary>
    /// Gets the plot setting for plotting DWFs.
    /// </summary>
    /// <value>The plot setting for plotting DWFs.</value>
    public virtual PlotSetting DwfPlotSetting
    {
      get
      {
        // The base class has no DWF plot setting, so HasDwfPlotSetting is false unless a derived
        // class overrides this.
        return null;
      }
    }

    /// <summary>
    /// Gets a value indicating whether a DWF plot setting is available.
    /// </summary>
    /// <value><c>true</c> if the system has a DWF plot setting; otherwise, <c>false</c>.</value>
    public bool HasDwfPlotSetting
    {
      get
      {
        return DwfPlotSetting != null;
      }
    }

    /// <summary>
    /// Gets a string containing the name of the DWF plot setting if available.
    /// </summary>
    /// <value>An item of type <see cref="string"/> containing the name of the DWF plot setting if available.</value>
    public string DwfPlotSettingName
    {
      get
      {
        // Checking availability first keeps a null setting from being dereferenced.
        return HasDwfPlotSetting ? DwfPlotSetting.Name : String.Empty;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to plot to DWF.
    /// </summary>
    /// <value>A value indicating whether to plot to DWF.</value>
    public virtual bool PlotDwf
    {
      get
      {
        return GetProperty(PlotDwfProperty, m_plotDwf);
      }
      set
      {
        SetProperty(PlotDwfProperty, ref m_plotDwf, value);
      }
    }

    /// <summary>
    /// Gets the DWF plot setting that will be used if plotting is run,
    /// or <c>null</c> if the DWF plot setting has not been selected.
    /// </summary>
    /// <value>The DWF plot setting that will be used if plotting is run,
    /// or <c>null</c> if the DWF plot setting has not been selected.</value>
    public PlotSetting SelectedDwfPlotSetting
    {
      get
      {
        // This returns null when DWF output is not selected, or when it is selected but no setting
        // is available.
        return PlotDwf ? DwfPlotSetting : null;
      }
    }

    #endregion // DwfPlotSetting

    #region CustomPlotSettingList

    /// <summary>
	  /// Maintains references for the <see cref= "RalnoVel.TelriRex.Business.RevUpManagerBase{T}.CustomPlotSettingList"/> property and
	  /// provides it with metadata.
	  /// </summary>
    public static readonly PropertyInfo<PlotSettingList> CustomPlotSettingListProperty = RegisterProperty<PlotSettingList>(p => p.CustomPlotSettingList, StringsCtb.PlotDefault, RelationshipTypes.LazyLoad);

    /// <summary>
    /// Gets a collection of custom plot settings.
    /// </summary>
    /// <value>A <see cref= "RalnoVel.TelriRex.Business.PlotSettingList"/> value.</value>
    public PlotSettingList CustomPlotSettingList
    {
      get
      {
        // The list is loaded lazily with LoadProperty on first read. Because the load bypasses the
        // setter, it does not mark the object dirty.
        if (!(FieldManager.FieldExists(CustomPlotSettingListProperty)))
          LoadProperty(CustomPlotSettingListProperty, PlotSettingList.GetList(false, true, true));

        return GetProperty(CustomPlotSettingListProperty);
      }
    }

    /// <summary>
    /// Gets a value indicating whether any of the custom plot settings are available and selected.
    /// </summary>
    /// <value><c>true</c> if a custom plot setting is selected; otherwise, <c>false</c>.</value>
    public bool PlotCustom
    {
      get
      {
        // Reading this property forces the custom plot setting list to load.
        return CustomPlotSettingList.IsAnySelected;
      }
    }

    #endregion // CustomPlotSettingList

    #endregion // RevUpManagerData

    #endregion // RevUpManagerBase

    #endregion // Business Properties and Methods

    #region Business Rules

    /// <summary>
    /// Defines business rules for the business object.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();

      // Changing NewRevisionType reruns the rules for these properties, because their values and
      // validity depend on whether the revision is a public issue.
      BusinessRules.AddRule(new CslaManagerRules.Dependency(NewRevisionTypeProperty, CheckedByProperty, CheckedDateProperty, IssueDescriptionProperty, IssueDrawnByProperty, IssueCheckedByProperty, IssueApprovedByProperty));
      BusinessRules.AddRule(new ValidateIssueDrawnByRule { PrimaryProperty = IssueDrawnByProperty });
      BusinessRules.AddRule(new ValidateIssueCheckedByRule { PrimaryProperty = IssueCheckedByProperty });
      BusinessRules.AddRule(new ValidateIssueApprovedByRule { PrimaryProperty = IssueApprovedByProperty });
    }

    private class ValidateIssueDrawnByRule : Csla.Rules.BusinessRule
    {
      protected override void Execute(Csla.Rules.IRuleContext context)
      {
        // The cast relies on these rules being registered only on RevUpManagerBase<T> objects.
        RevUpManagerBase<T> target = (RevUpManagerBase<T>)context.Target;

        // Issue fields are only validated for public issue revisions. Otherwise their hidden
        // values cannot raise broken rules.
        if (!target.IsNewRevisionTypePublicIssue)
          return;

        // The raw field is passed and not the property, so the validation sees the stored initials
        // directly.
        DrawingRevision.ValidateIssueDrawnBy(context, IssueDrawnByProperty, target.IsNewRevisionTypePublicIssue, target.m_issueDrawnBy);
      }
    }

    private class ValidateIssueCheckedByRule : Csla.Rules.BusinessRule
    {
      protected override void Execute(Csla.Rules.IRuleContext context)
      {
        RevUpManagerBase<T> target = (RevUpManagerBase<T>)context.Target;

        if (!target.IsNewRevisionTypePublicIssue)
          return;

        // The raw field is passed, so the validation sees the stored initials directly.
        DrawingRevision.ValidateIssueCheckedBy(context, IssueCheckedByProperty, target.IsNewRevisionTypePublicIssue, target.m_issueCheckedBy);
      }
    }

    private class ValidateIssueApprovedByRule : Csla.Rules.BusinessRule
    {
      protected override void Execute(Csla.Rules.IRuleContext context)
      {
        RevUpManagerBase<T> target = (RevUpManagerBase<T>)context.Target;

        if (!target.IsNewRevisionTypePublicIssue)
          return;

        // The raw field is passed, so the validation sees the stored initials directly.
        DrawingRevision.ValidateIssueApprovedBy(context, IssueApprovedByProperty, target.IsNewRevisionTypePublicIssue, target.m_issueApprovedBy);
      }
    }

    #endregion // Business Rules

    #region Factory Methods

    /// <summary>
    /// Standard default constructor.
    /// </summary>
    protected RevUpManagerBase()
    {
    }

    /// <summary>
    /// A methed called by <see cref= "Csla.DataPortal"/> to create a new target object, properly initialized.
    /// </summary>
    /// <param name="project">The parent <see cref="RalnoVel.TelriRex.Business.Project"/>.</param>
    /// <returns>Nothing.</returns>
    protected void DataPortal_Create(Project project)
    {
      // Status and IssueDescription compute their defaults from this project.
      m_project = project;

      // Load varying system objects such as lists to make sure they are present
      OperatorList operatorList = OperatorList;

      // The cache is cleared so the issue contact defaults come from the current configuration and
      // not a stale copy.
      Configuration.InvalidateCache();
      Configuration configuration = Configuration.Instance;

      Guid issueDrawnById = configuration.IssueDrawnByContactId;
      Guid issueCheckedById = configuration.IssueCheckedByContactId;
      Guid issueApprovedById = configuration.IssueApprovedByContactId;
      Guid issueVerifiedById = configuration.IssueVerifiedByContactId;
      // The signed-in operator's initials are used for any issue role that has no configured
      // contact.
      String currentOperatorInitials = OperatorPrincipal.Initials;

      // When a contact is configured but not found in the operator list, the field keeps its empty
      // default and is not replaced by the current operator.
      if (issueDrawnById.IsEmpty())
        m_issueDrawnBy = currentOperatorInitials;
      else
      {
        // The configured contact is resolved against the operator list loaded above.
        OperatorInfo issueDrawnByOperator = operatorList.GetItem(issueDrawnById);

        if (issueDrawnByOperator != null)
          m_issueDrawnBy = issueDrawnByOperator.Initials;
      }

      // Same rule as for drawn by: empty id means the current operator, and an unknown id leaves
      // the field empty.
      if (issueCheckedById.IsEmpty())
        m_issueCheckedBy = currentOperatorInitials;
      else
      {
        OperatorInfo issueCheckedByOperator = operatorList.GetItem(issueCheckedById);

        if (issueCheckedByOperator != null)
          m_issueCheckedBy = issueCheckedByOperator.Initials;
      }

      // Same rule as for drawn by: empty id means the current operator, and an unknown id leaves
      // the field empty.
      if (issueApprovedById.IsEmpty())
        m_issueApprovedBy = currentOperatorInitials;
      else
      {
        OperatorInfo issueApprovedByOperator = operatorList.GetItem(issueApprovedById);

        if (issueApprovedByOperator != null)
          m_issueApprovedBy = issueApprovedByOperator.Initials;
      }

      // Same rule as for drawn by: empty id means the current operator, and an unknown id leaves
      // the field empty.
      if (issueVerifiedById.IsEmpty())
        m_issueVerifiedBy = currentOperatorInitials;
      else
      {
        OperatorInfo issueVerifiedByOperator = operatorList.GetItem(issueVerifiedById);

        if (issueVerifiedByOperator != null)
          m_issueVerifiedBy = issueVerifiedByOperator.Initials;
      }
    }

    #endregion // Factory Methods

    #region Private/Protected Properties

    /// <summary>
    /// Gets a value indicating whether the new revision is a revised issue.
    /// </summary>
    /// <value><c>true</c> if the new revision is a revised issue; otherwise, <c>false</c>.</value>
    protected virtual bool IsRevisedIssue
    {
      get
      {
        // The base class never treats a revision as a revised issue. Derived classes override this
        // to change that.
        return false;
      }
    }

    /// <summary>
    /// Gets a string containing the singular friendly name of the business object.
    /// </summary>
    /// <value>The singular friendly name.</value>
    protected override string FriendlyNameSingular
    {
      get
      {
        return StringsCtb.RevUpManager;
      }
    }

    /// <summary>
    /// Gets a string containing the plural friendly name of the business object.
    /// </summary>
    /// <value>The plural friendly name.</value>
    protected override string FriendlyNamePlural
    {
      get
      {
        return StringsCtb.RevUpManagers;
      }
    }

    #endregion // Private/Protected Properties

    #region Public Methods

    /// <summary>
    /// Provides a chance to alert the user if any of the settings in the business object will result in a data issue e.g. no drawing number entered.
    /// </summary>
    /// <returns>The <see cref="RevUpTypeWarnings"/> that apply to the current settings.</returns>
    /// <remarks>
    /// <note type="warning">
    /// This method is not implemented by the base <see cref="RevUpManagerBase{T}"/> class,
    /// it should be overridden in a derived class.
    /// </note>
    /// </remarks>
    public abstract RevUpTypeWarnings GetWarnings();

    #endregion // Public Methods
  }
}
