using System.Windows.Forms;
using NUnit.Framework;
using Quatevia.Pmsi.Genrsa;

namespace Quatevia.Tests
{
    /// <summary>The dialog that reads the main window: in the build with it (see the project file).</summary>
    public partial class DialogTests
    {
        // J21: the system information shows the working and backup folders and the administrator status.
        [Test]
        public void InfosSysteme_AfficheLesRepertoiresEtLesDroits()
        {
            using (var owner = new Form())
            using (var f = new Quatevia.Pmsi.Fenetres.InfosSysteme())
            {
                f.Show(owner);
                CollectionAssert.IsEmpty(messages);
                Assert.AreEqual(Rep.Genrsa, Champ<Label>(f, "lblRepTravail").Text);
                Assert.AreEqual(Rep.Svg, Champ<Label>(f, "lblRepSauvegarde").Text);
                Assert.AreEqual(Utilite.Util.IsAnAdministrator() ? "57044" : "57054", Champ<Label>(f, "lblDroitAdmin").Text);
            }
        }
    }
}
