/*
 * Builds the about page in code and keeps the English and Spanish labels as En and Es.
 */
namespace FENVORIO.Views
{
    using Xamarin.Forms;

    // The other half of AboutView (AboutView.xaml): the about text in English and in Spanish.
    public partial class AboutView
    {
        private Label En;
        private Label Es;

        private void InitializeComponent()
        {
            Content = new StackLayout
            {
                Children =
                {
                    (En = new Label { StyleId = "En", Text = "FENVORIO searches a public offender registry by name or by place and shows the results as a list and on a map." }),
                    (Es = new Label { StyleId = "Es", Text = "FENVORIO busca en un registro público de delincuentes por nombre o por lugar y muestra los resultados en una lista y en un mapa." })
                }
            };
        }
    }
}
