using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolriRix.HiUpdateTools_Addin
{
    /// <summary>
    /// The wizard's pages. Their tab headers show in the designer only: at run time the left menu
    /// of labels takes their place.
    /// </summary>
    public class WizardControl : TabControl
    {
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode) return;
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }
    }
}
