/*
 * Wraps the base control CtlSejDgf. The constructor fills its connection string and its format,
 * working and log directories from Configuration.Config. The ficano and fictra properties pass
 * file names straight through to the base, and ListeSejourNonValorises starts the base check.
 */
using QUATEVIA.API.PP.MCO.GENRSA;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.GENRSA
{
  public partial class CtrlValSejour : CtlSejDgf
  {
    // Creates new control.
    public CtrlValSejour()
    {
      InitializeComponents();
      new
        System.IO.FileInfo(Application.ExecutablePath);
      Configuration.Config config = new Configuration.Config();
      // Only the data source part is built, from the configured database file path, with no other
      // connection options appended.
      this.ConnectionString = "Data Source=" + config.FicBd;
      this.FormatDescDir = config.DirFmt;
      this.WorkingDirectory = config.DirWks;
      this.LogDirectory = config.DirLog;
    }

    // ANO file name, stored in CtlSejDgf.ANO_FileName
    public string ficano
    {
      set
      {
        this.ANO_FileName = value;
      }
      get
      {
        return this.ANO_FileName;
      }
    }

    // TRA file name, stored in CtlSejDgf.TRA_FileName
    public string fictra
    {
      set
      {
        this.TRA_FileName = value;
      }
      get
      {
        return this.TRA_FileName;
      }
    }

    /// <summary>
    /// Adds no work of its own and simply runs the base ProcessControl.
    /// </summary>
    public void ListeSejourNonValorises()
    {
      this.ProcessControl();
    }
  }
}
