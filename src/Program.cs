/*
 * Starts the application by running the AgingRack window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Aging_Rack
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new AgingRack());
        }
    }
}
