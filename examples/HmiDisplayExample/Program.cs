using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Components;

namespace HmiDisplayExample
{
    /// <summary>A form holding one display; the first argument, if any, is its AutoConnectString, the second the folder images are saved to.</summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "HMI Display Example", ClientSize = new Size(800, 600) };
            var display = new TelvarenHmiDisplay { Dock = DockStyle.Fill };
            form.Controls.Add(display);
            if (args.Length > 0)
                display.AutoConnectString = args[0];
            if (args.Length > 1)
                display.ImageSaveSettings.SavePath = args[1];
            Application.Run(form);
        }
    }
}
