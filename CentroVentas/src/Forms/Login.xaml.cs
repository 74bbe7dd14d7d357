/*
 * Handles sign-in for the application. The user types an identifier into txtUsuario and a password
 * into txtPass, then confirms with the accept button or with Enter in either box. Each route
 * starts a BackgroundWorker whose only work is a fixed pause of about 2.5 seconds while the Busy
 * indicator shows. All the real checks run afterwards in the completion handler on the UI thread.
 * A successful check writes the user's id into the shared Sesion instance and navigates to
 * Principal, while separate handlers copy a checkbox flag into the same Sesion and warn about Caps
 * Lock.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using DrasaNo.Class.Core;
using System.Windows.Controls.Primitives;
using DrasaNo.Class.Seguridad;
using DrasaNo.Class.Funciones.Utiles;
using DrasaNo.Class.Funciones.Usuarios;
using System.ComponentModel;
using System.Threading;

namespace CentroVentas.Forms
{
    public partial class Login : UserControl
    {
        public Login()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Prefills the identifier when one is given, so only the password is left to type; a null,
        /// empty or whitespace rut leaves the box empty instead.
        /// </summary>
        public Login(string rut)
        {
            InitializeComponent();
            if (string.IsNullOrWhiteSpace(rut))
            {
                txtUsuario.Text = "";
                txtUsuario.Focus();
            }
            else
            {
                txtUsuario.Text = rut;
                txtPass.Focus();
            }
        }
        /// <summary>
        /// Moves focus to txtUsuario whenever this handler runs, which replaces the focus the rut
        /// constructor gave to txtPass.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            txtUsuario.Focus();
        }

        /// <summary>
        /// On this path the empty-field check sits inside the completion handler, so it runs only
        /// after the pause. The Enter-key handlers check before starting the worker, so here an
        /// empty form still costs the full wait.
        /// </summary>
        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker bk_Acceder = new BackgroundWorker();
            // The work is 100 sleeps of 25 ms, about 2.5 seconds, and produces no result; it only
            // keeps the Busy indicator visible.
            bk_Acceder.DoWork += delegate(object o, DoWorkEventArgs ea)
            {
                for (int i = 0; i < 100; i++)
                {
                    Thread.Sleep(25);
                }
            };
            // RunWorkerCompleted is raised on the thread that called RunWorkerAsync, here the UI
            // thread, which is why this handler can read the text boxes and navigate directly.
            bk_Acceder.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs ea)
            {
                if (string.IsNullOrWhiteSpace(txtUsuario.Text) || string.IsNullOrWhiteSpace(txtPass.Password))
                {
                    MessageBox.Show("Usuario o contraseña erroneos.");
                }
                else
                {
                    // On this path an unknown identifier gets its own message, while both
                    // Enter-key paths answer with the generic wrong-credentials message.
                    if (Usuario.ExisteUsuario(txtUsuario.Text))
                    {
                        try
                        {
                            DrasaNo.Data.Usuario user = DrasaNo.Class.Funciones.Usuarios.Usuario.getUsuario(txtUsuario.Text);
                            // Logs in only if the stored Password equals what
                            // Encrypter.generarClaveSHA512 returns for the typed password, so the
                            // stored value must have been produced by that same method.
                            if (user.Password == Encrypter.generarClaveSHA512(txtPass.Password))
                            {
                                // Only Estado 1 is let in; any other value reaches the no-access
                                // message even with a correct password.
                                if (user.Estado == 1)
                                {
                                    // chkServer_Checked reads Sesion.GetInstace the same way, so
                                    // the user id written here and the server flag end up on the
                                    // same object.
                                    Sesion sesion = Sesion.GetInstace;
                                    sesion.IdUsuario = user.UsuarioId;
                                    // GetNavigationService finds the navigation host that contains
                                    // this control, so the control must sit inside a Frame or
                                    // NavigationWindow for the move to Principal to happen.
                                    NavigationService.GetNavigationService(this).Navigate(new Principal());
                                }
                                else
                                {
                                    MessageBox.Show("El usuario no tiene acceso a la aplicación");
                                }
                            }
                            else
                            {
                                MessageBox.Show("Usuario o contraseña erroneos.");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Shows the inner exception's full ToString when there is one,
                            // otherwise the message; the Enter-key paths show only ex.Message.
                            MessageBox.Show(ex.InnerException != null ? ex.InnerException.ToString() : ex.Message, "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Usuario no existe.");
                    }
                }
                // Reached after whichever message or navigation happened above, so the form is
                // released after each normal outcome.
                Busy.IsBusy = false;
            };
            // Set before RunWorkerAsync so the indicator is already up when the pause begins.
            Busy.IsBusy = true;
            bk_Acceder.RunWorkerAsync();
        }

        /// <summary>
        /// Enter in the password box runs the same login as the button, but rejects empty fields at
        /// once, before any pause.
        /// </summary>
        private void txtPass_KeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key)
            {
                if (string.IsNullOrWhiteSpace(txtUsuario.Text) || string.IsNullOrWhiteSpace(txtPass.Password))
                {
                    MessageBox.Show("Usuario o contraseña erroneos.");
                }
                else
                {
                    BackgroundWorker bk_Acceder = new BackgroundWorker();
                    bk_Acceder.DoWork += delegate(object o, DoWorkEventArgs ea)
                    {
                        for (int i = 0; i < 100; i++)
                        {
                            Thread.Sleep(25);
                        }
                    };
                    bk_Acceder.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs ea)
                    {
                        if (Usuario.ExisteUsuario(txtUsuario.Text))
                        {
                            try
                            {
                                DrasaNo.Data.Usuario user = DrasaNo.Class.Funciones.Usuarios.Usuario.getUsuario(txtUsuario.Text);
                                if (user.Password == Encrypter.generarClaveSHA512(txtPass.Password))
                                {
                                    if (user.Estado == 1)
                                    {
                                        Sesion sesion = Sesion.GetInstace;
                                        sesion.IdUsuario = user.UsuarioId;
                                        NavigationService.GetNavigationService(this).Navigate(new Principal());
                                    }
                                    else
                                    {
                                        MessageBox.Show("El usuario no tiene acceso a la aplicación");
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Usuario o contraseña erroneos.");
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Usuario o contraseña erroneos.");
                        }
                        Busy.IsBusy = false;
                    };
                    Busy.IsBusy = true;
                    bk_Acceder.RunWorkerAsync();

                }
            }
        }

        private void btnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Enter in the identifier box does the same as Enter in the password box, so a user who
        /// has filled both fields can submit from either one.
        /// </summary>
        private void txtUsuario_KeyDown(object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key)
            {
                if (string.IsNullOrWhiteSpace(txtUsuario.Text) || string.IsNullOrWhiteSpace(txtPass.Password))
                {
                    MessageBox.Show("Usuario o contraseña erroneos.");
                }
                else
                {
                    BackgroundWorker bk_Acceder = new BackgroundWorker();
                    bk_Acceder.DoWork += delegate(object o, DoWorkEventArgs ea)
                    {
                        for (int i = 0; i < 100; i++)
                        {
                            Thread.Sleep(25);
                        }
                    };
                    bk_Acceder.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs ea)
                    {
                        if (Usuario.ExisteUsuario(txtUsuario.Text))
                        {
                            try
                            {
                                DrasaNo.Data.Usuario user = DrasaNo.Class.Funciones.Usuarios.Usuario.getUsuario(txtUsuario.Text);
                                if (user.Password == Encrypter.generarClaveSHA512(txtPass.Password))
                                {
                                    if (user.Estado == 1)
                                    {
                                        Sesion sesion = Sesion.GetInstace;
                                        sesion.IdUsuario = user.UsuarioId;
                                        NavigationService.GetNavigationService(this).Navigate(new Principal());
                                    }
                                    else
                                    {
                                        MessageBox.Show("El usuario no tiene acceso a la aplicación");
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Usuario o contraseña erroneos.");
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Usuario o contraseña erroneos.");
                        }
                        Busy.IsBusy = false;
                    };
                    Busy.IsBusy = true;
                    bk_Acceder.RunWorkerAsync();

                }
            }
        }

        /// <summary>
        /// Console.CapsLock is read only when keyboard focus on txtPass changes, in either
        /// direction. Toggling Caps Lock while typing therefore does not update the warning until
        /// focus leaves and returns.
        /// </summary>
        private void txtPass_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Console.CapsLock)
            {
                // The tooltip appears when the pointer rests on txtPass; the zero initial delay
                // shows it without waiting.
                ToolTip tolMay = new ToolTip();
                tolMay.Content = "Mayusculas activado";
                txtPass.ToolTip = tolMay;
                tolMay.StaysOpen = true;
                ToolTipService.SetInitialShowDelay(txtPass, 0);
            }
            else
            {
                txtPass.ToolTip = null;
            }
        }


        /// <summary>
        /// Wired to Checked and Unchecked, so the session follows the box.
        /// </summary>
        private void chkServer_Checked(object sender, RoutedEventArgs e)
        {
            Sesion sesion = Sesion.GetInstace;
            // Convert.ToBoolean turns a null IsChecked into false, so an indeterminate box counts
            // as unchecked.
            sesion.ServidorWeb = Convert.ToBoolean(chkServer.IsChecked);            
        }

    }
}
