using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program shares one DataBase connection and Mono's WinForms one X display: no two tests at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CentroVentas.Tests
{
    /// <summary>
    /// Answers the modal windows (dialogs and MessageBoxes) that an action opens, so a test does not block on them.
    /// </summary>
    static class Ventanas
    {
        /// <summary>
        /// Runs accion; each window it opens is handed once to responder, from that window's message loop
        /// (so the responder may click buttons that open further windows). The responder must close the window;
        /// without one, MessageBoxes get OK and other windows are closed. Returns the MessageBox texts, in order.
        /// </summary>
        public static List<string> Ejecutar(Action accion, Action<Form> responder = null)
        {
            var textos = new List<string>();
            var vistas = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && vistas.Add(f)).ToList())
                {
                    if (EsMensaje(f))
                        textos.Add(Texto(f));
                    f.BeginInvoke(new Action(() =>
                    {
                        if (responder != null) responder(f);
                        else if (EsMensaje(f)) f.DialogResult = DialogResult.OK;
                        else f.Close();
                    }));
                }
            };
            timer.Start();
            try { accion(); }
            finally { timer.Dispose(); }
            return textos;
        }

        public static bool EsMensaje(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        /// <summary>The text of a MessageBox (Mono keeps it in a private field).</summary>
        public static string Texto(Form f)
        {
            return (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>The control of that name inside a form (designer fields are private).</summary>
        public static T Control<T>(Form f, string nombre) where T : Control
        {
            return (T)f.Controls.Find(nombre, true).Single();
        }
    }
}
