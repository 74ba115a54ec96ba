/*
 * Shows the given text as a message in a window that its OK button closes.
 */
using System;
using System.Windows;

namespace TeldaLin
{
    public partial class Popup : Window
    {
        public Popup(String text)
        {
            InitializeComponent();
            txtMessage.Text = text;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
