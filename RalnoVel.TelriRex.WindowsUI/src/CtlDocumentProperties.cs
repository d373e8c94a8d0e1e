/*
 * A dictionary from each document property type to its property control, adding no members.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RalnoVel.TelriRex.Business;

namespace RalnoVel.TelriRex.WindowsUI
{
    public class CtlDocumentProperties : Dictionary<DocumentPropertyTypeEnum,CtlDocumentPropertyBase>
    {
    }
}
