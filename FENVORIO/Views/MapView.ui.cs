/*
 * Builds the map page in code. The map's Tap and the info icon's tap go to the page's handlers,
 * and MapButton wires a Clicked handler to each zoom, location and map-type button. The sixth
 * button and the please-wait frame, hidden at first, are kept as fields.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace FENVORIO.Views
{
    // The other half of MapView (MapView.xaml): the offender map, its buttons and the please-wait view.
    public partial class MapView
    {
        private MyMap mapView;
        private TapGestureRecognizer TapInformationRecognizer;
        private TapGestureRecognizer TapLocationRecognizer;
        private Frame pleaseWaitPopup;
        private Button MI_1_Button;
        private Button MI_2_Button;
        private Button MI_3_Button;
        private Button MI_4_Button;
        private Button MI_5_Button;
        private Button MI_6_Button;

        private void InitializeComponent()
        {
            mapView = new MyMap { StyleId = "mapView" };
            mapView.Tap += TapLocationRecognizer_Clicked;
            TapLocationRecognizer = new TapGestureRecognizer { StyleId = "TapLocationRecognizer", Command = new Command(command => (command as ICommand)?.Execute(null)) };
            TapInformationRecognizer = new TapGestureRecognizer { StyleId = "TapInformationRecognizer" };
            TapInformationRecognizer.Tapped += TapGestureRecognizer_Tapped_1;
            var info = new Image { StyleId = "InfoIcon" };
            info.GestureRecognizers.Add(TapInformationRecognizer);
            Content = new StackLayout
            {
                Children =
                {
                    mapView,
                    MapButton("Zoom", "Zoom in", Zoom_Tapped),
                    MapButton("ZoomOut", "Zoom out", ZoomOut_Tapped),
                    MapButton("CurrentLocation", "My location", CurrentLocation_Tapped),
                    (MI_1_Button = MapButton("MI_1_Button", "Street", MI_1_Button_Clicked)),
                    (MI_2_Button = MapButton("MI_2_Button", "Hybrid", MI_2_Button_Clicked)),
                    (MI_3_Button = MapButton("MI_3_Button", "Satellite", MI_3_Button_Clicked)),
                    (MI_4_Button = MapButton("MI_4_Button", "Terrain", MI_4_Button_Clicked)),
                    (MI_5_Button = MapButton("MI_5_Button", "None", MI_5_Button_Clicked)),
                    (MI_6_Button = new Button { StyleId = "MI_6_Button", Text = "Mali" }),
                    info,
                    (pleaseWaitPopup = new Frame { StyleId = "pleaseWaitPopup", IsVisible = false, Content = new Label { Text = "Please wait..." } })
                }
            };
        }

        private static Button MapButton(string name, string text, EventHandler clicked)
        {
            var button = new Button { StyleId = name, Text = text };
            button.Clicked += clicked;
            return button;
        }
    }
}
