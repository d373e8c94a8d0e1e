/*
 * A serializable dictionary that maps each Guid key to a list of Guids, adding no members beyond
 * the base Dictionary.
 */
using Csla;
using Csla.Data.EntityFrameworkCore;
using Csla.Serialization;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business
{
    [Serializable()]
    public class CompanyContactIds : Dictionary<Guid, List<Guid>>
    {
    }
}
