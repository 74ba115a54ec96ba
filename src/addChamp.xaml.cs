using System;
using System.Windows;

namespace TeldaLin
{
    public partial class addChamp : Window
    {
        String name = "";
        String saveAs = "";

        public addChamp()
        {
            InitializeComponent();
        }

        public String getName()
        {
            return name;
        }

        /// <returns>The profile's name after OK; "" when the window was closed any other way.</returns>
        public String getSaveAs()
        {
            return saveAs;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            name = txtName.Text;
            saveAs = txtSaveAs.Text;
            Close();
        }
    }
}
