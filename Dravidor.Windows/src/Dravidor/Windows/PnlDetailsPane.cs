/*
 * Shows a panel with a Window-coloured background and a cached identifier. Id asks ControlIdHelper
 * once and keeps the result. SetId replaces the cached value, and setting null makes the next read
 * ask again.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.SqlClient;

namespace Dravidor.Windows
{
  public class PnlDetailsPane : System.Windows.Forms.Panel
  {
    public PnlDetailsPane()
    {
      this.BackColor = System.Drawing.SystemColors.Window;
    }

    string m_id = null;
    [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
    public string Id
    {
      get
      {
        if( m_id == null ) m_id = ControlIdHelper.GetId( this );
        return m_id;
      }
    }

    public void SetId( string id )
    {
      m_id = id;
    }


    /// <summary>
    /// Redeclared only to give the designer a default matching the constructor.
    /// </summary>
    [DefaultValue( typeof( System.Drawing.Color ), "Window" )]
    public new System.Drawing.Color BackColor
    {
      get { return base.BackColor; }
      set { base.BackColor = value; }
    }
  }
}
