using System.Windows;

namespace TeldaLin
{
    public partial class App : Application
    {
    }
}
