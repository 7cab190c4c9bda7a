// Stand-in for the members of the .NET Framework's Microsoft.VisualBasic that BoundarytoASCII calls
// and that neither Mono nor the Microsoft.VisualBasic NuGet package holds: Interaction.MsgBox,
// handed on to Windows Forms' MessageBox, and the two empty base classes of My_Project.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    // Values as Windows Forms' MessageBoxButtons.
    public enum MsgBoxStyle
    {
        OkOnly = 0
    }

    // Values as Windows Forms' DialogResult.
    public enum MsgBoxResult
    {
        Ok = 1
    }

    public static class Interaction
    {
        public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly, object Title = null)
        {
            string caption = Title == null ? Assembly.GetEntryAssembly().GetName().Name : Convert.ToString(Title);
            return (MsgBoxResult)MessageBox.Show(Convert.ToString(Prompt), caption, (MessageBoxButtons)Buttons);
        }
    }
}

namespace Microsoft.VisualBasic.ApplicationServices
{
    /// <summary>
    /// Empty in this stub, unlike the library's class, which offers members such as CommandLineArgs
    /// and Info.
    /// </summary>
    public class ConsoleApplicationBase
    {
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
    }
}
