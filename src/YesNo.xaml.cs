/*
 * Asks a yes-or-no question in a window; the caller reads isYes once the window has closed.
 */
using System;
using System.Windows;

namespace TeldaLin
{
    public partial class YesNo : Window
    {
        /// <summary>
        /// Starts false, so No or any other way of closing counts as no.
        /// </summary>
        bool yes = false;

        public YesNo(String text)
        {
            InitializeComponent();
            txtQuestion.Text = text;
        }

        /// <returns>True only after Yes was clicked.</returns>
        public bool isYes()
        {
            return yes;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            yes = true;
            Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
