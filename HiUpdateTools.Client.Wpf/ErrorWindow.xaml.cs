/*
 * Displays an exception's full ToString text, with its type, message and stack trace, in txError
 * whenever Error is set.
 */
using System;
using System.Windows;

namespace HiUpdateTools.Client.Wpf
{
    /// <summary>
    /// Interaction logic for ErrorWindow.xaml
    /// </summary>
    public partial class ErrorWindow : Window
    {
        public ErrorWindow()
        {
            InitializeComponent();
        }

        Exception error;
        public Exception Error
        {
            get { return error; }
            set
            {
                error = value;
                txError.Text = value.ToString();
            }
        }
    }
}
