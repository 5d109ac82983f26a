using System.Windows.Forms;

/// <summary>
/// Applies FlatStyle.System to every button, group box and label under a container, at any nesting
/// depth.
/// </summary>
class ControlFlatStyle
{
    //=========================
    // setzt den FlatStyle aller Steuerelemente eines Containers
    //=========================
    public static void SetFlatStyleSystem(Control parent)//control weil das GB auch ein Control ist
    {
        foreach (Control item in parent.Controls)
        {
            if (item as ButtonBase != null)
            {
                ((ButtonBase)item).FlatStyle = FlatStyle.System;
            }
            else if (item as GroupBox != null)
            {
                ((GroupBox)item).FlatStyle = FlatStyle.System;
            }
            else if (item as Label != null)
            {
                ((Label)item).FlatStyle = FlatStyle.System;
            }
            // Recurses into every child, not only group boxes, so controls inside panels or nested
            // containers are reached too.
            SetFlatStyleSystem(item);
        }
    }
}
