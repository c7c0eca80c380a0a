/*
 * Builds the electrolysis panel in code and binds each view to paths under DeviceBleListVM, so the
 * panel follows the device's mode, cell, production and hour values without event code. The
 * constructor runs InitializeComponent first. It then attaches a help popup to the two XC help
 * icons and links the two program-hour pickers to each other. The mode and hour pickers share a
 * focus handler that calls AllowOneWrite on the main page, and their SelectedIndex bindings carry
 * selections back to the view model.
 */
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Library_Wifi_Xamarin.Components;
using Library_Wifi_Xamarin.Controllers;
using Xamarin.Essentials;
using Acr.UserDialogs;
using Rg.Plugins.Popup.Extensions;
using Library_Wifi_Xamarin.ViewModels;

namespace Meteor_Xamarin.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Electrolyse : BaseGrid
    {
        /// <summary>
        /// These are fields so the constructor can reach the XC help icons after
        /// InitializeComponent creates them.
        /// </summary>
        Image ComponantA, ComponantB, help_electrolysis_phone, help_electrolysis_tablet, help_electrolysis_phone_XC, help_electrolysis_tablet_XC;
        StackLayout ComponantC, ComponantD, ComponantE;
        /// <summary>
        /// Names ending in an underscore hold the tablet copies. The others sit in the phone
        /// layout.
        /// </summary>
        Picker_5_Fct_Elec_Modes components_Picker_5_Fct_Elec_Modes, components_Picker_5_Fct_Elec_Modes_;
        Picker_6_Fct_Elec_Modes components_Picker_6_Fct_Elec_Modes, components_Picker_6_Fct_Elec_Modes_;
        Picker_5_Fct_Elec_Modes_XC components_Picker_5_Fct_Elec_Modes_XC, components_Picker_5_Fct_Elec_Modes_XC_;
        Picker_6_Fct_Elec_Modes_XC components_Picker_6_Fct_Elec_Modes_XC, components_Picker_6_Fct_Elec_Modes_XC_;
        /// <summary>
        /// These are fields because the constructor links the two pickers to each other after they
        /// exist.
        /// </summary>
        PickerTimeSpanWithoutHyphens PickerTimeSpan_p1_on;
        PickerTimeSpanWithHyphens PickerTimeSpan_p1_off;

		public Electrolyse ()
		{
			// Must run first so the help icon fields exist before recognizers are attached.
			InitializeComponent ();

            // The name is captured here because GetCurrentMethod inside the async lambda would
            // report the lambda's own method, not the constructor.
            string MethodName = MethodBase.GetCurrentMethod().Name;
            // One recognizer serves both the phone and tablet help icons, so each tap opens the
            // same electrolysis help popup.
            TapGestureRecognizer helpTap = new TapGestureRecognizer();
            helpTap.Tapped += async (sender, args) =>
            {
                DebugController.PrintToConsole(GetType().FullName, MethodName, "INFOS", "tapped 1");

                // The popup gets bindingContext and the help key. The true argument animates the
                // push.
                await Navigation.PushPopupAsync(new HelpPopup(bindingContext, "help_xc_electrolysis"), true);
            };
            help_electrolysis_phone_XC.GestureRecognizers.Add(helpTap);
            help_electrolysis_tablet_XC.GestureRecognizers.Add(helpTap);

            // Each program picker reaches the other one, as in Filtration and Aux1.
            PickerTimeSpan_p1_on.PickerOn = PickerTimeSpan_p1_on;
            PickerTimeSpan_p1_on.PickerOff = PickerTimeSpan_p1_off;
            PickerTimeSpan_p1_off.PickerOn = PickerTimeSpan_p1_on;
            PickerTimeSpan_p1_off.PickerOff = PickerTimeSpan_p1_off;
		}

        /// <summary>
        /// Builds the panel in code. The standard and XC sections share row 0, column 1, and bind
        /// visibility to is_meteor_xc and its inverse, so only one shows at a time. Each picker and
        /// help image is created twice because OnIdiom keeps only one of the two layouts, and a
        /// view can have only one parent.
        /// </summary>
        private void InitializeComponent()
        {
            IValueConverter inverseBoolean = GetResource<IValueConverter>("InverseBoolean");

            SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic4.M2B_ELYS"));
            SetDynamicResource(VisualElement.StyleProperty, "zallazoColorCellStyle");

            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Treatment icons
            ComponantA = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                Source = "ic_treatment",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(ComponantA, 0);
            Grid.SetColumn(ComponantA, 0);
            Children.Add(ComponantA);

            ComponantB = new Image
            {
                Margin = new Thickness(0, 0, 0, 80),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            ComponantB.SetBinding(Image.SourceProperty, new Binding("DeviceBleListVM.Characteristic2.IsActiveElectrolyse"));
            Grid.SetRow(ComponantB, 0);
            Grid.SetColumn(ComponantB, 0);
            Children.Add(ComponantB);

            // Cell and mode selection (standard model)
            ComponantC = new StackLayout
            {
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            ComponantC.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.ServiceZALLAZO.is_meteor_xc", converter: inverseBoolean));
            ComponantC.Orientation = StackOrientation.Vertical;
            ComponantC.VerticalOptions = LayoutOptions.Center;
            Grid.SetRow(ComponantC, 0);
            Grid.SetColumn(ComponantC, 1);

            help_electrolysis_phone = CreateHelpImage(LayoutOptions.EndAndExpand);
            var phoneCellHeader = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            phoneCellHeader.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic4.ELB_XLC", "{0}"));
            phoneCellHeader.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic4.ELB_CELL", "{0}"));
            phoneCellHeader.Children.Add(help_electrolysis_phone);

            components_Picker_5_Fct_Elec_Modes = new Picker_5_Fct_Elec_Modes();
            SetupModePicker(components_Picker_5_Fct_Elec_Modes, LayoutOptions.StartAndExpand, inverseBoolean, "Characteristic1.MF_ELYS_5_index");
            components_Picker_6_Fct_Elec_Modes = new Picker_6_Fct_Elec_Modes();
            SetupModePicker(components_Picker_6_Fct_Elec_Modes, LayoutOptions.StartAndExpand, null, "Characteristic1.MF_ELYS_6_index");

            var phoneLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            phoneLayout.Children.Add(phoneCellHeader);
            phoneLayout.Children.Add(components_Picker_5_Fct_Elec_Modes);
            phoneLayout.Children.Add(components_Picker_6_Fct_Elec_Modes);

            components_Picker_5_Fct_Elec_Modes_ = new Picker_5_Fct_Elec_Modes();
            SetupModePicker(components_Picker_5_Fct_Elec_Modes_, LayoutOptions.EndAndExpand, inverseBoolean, "Characteristic1.MF_ELYS_5_index");
            components_Picker_6_Fct_Elec_Modes_ = new Picker_6_Fct_Elec_Modes();
            SetupModePicker(components_Picker_6_Fct_Elec_Modes_, LayoutOptions.EndAndExpand, null, "Characteristic1.MF_ELYS_6_index");
            help_electrolysis_tablet = CreateHelpImage(LayoutOptions.End);

            var tabletLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            tabletLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic1.ELB_XLC", "{0}"));
            tabletLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic1.ELB_CELL", "{0}"));
            tabletLayout.Children.Add(components_Picker_5_Fct_Elec_Modes_);
            tabletLayout.Children.Add(components_Picker_6_Fct_Elec_Modes_);
            tabletLayout.Children.Add(help_electrolysis_tablet);

            ComponantC.Children.Add((View)new OnIdiom<View> { Phone = phoneLayout, Tablet = tabletLayout });
            Children.Add(ComponantC);

            // Cell and mode selection (XC model)
            ComponantD = new StackLayout
            {
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            ComponantD.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.ServiceZALLAZO.is_meteor_xc"));
            ComponantD.Orientation = StackOrientation.Vertical;
            ComponantD.VerticalOptions = LayoutOptions.Center;
            Grid.SetRow(ComponantD, 0);
            Grid.SetColumn(ComponantD, 1);

            help_electrolysis_phone_XC = CreateHelpImage(LayoutOptions.EndAndExpand);
            var phoneCellHeaderXc = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            phoneCellHeaderXc.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic4.ELB_XLC", "{0}"));
            phoneCellHeaderXc.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic4.ELB_CELL", "{0}"));
            phoneCellHeaderXc.Children.Add(help_electrolysis_phone_XC);

            components_Picker_5_Fct_Elec_Modes_XC = new Picker_5_Fct_Elec_Modes_XC();
            SetupModePicker(components_Picker_5_Fct_Elec_Modes_XC, LayoutOptions.StartAndExpand, inverseBoolean, "Characteristic1.MF_ELYS_5_index");
            components_Picker_6_Fct_Elec_Modes_XC = new Picker_6_Fct_Elec_Modes_XC();
            SetupModePicker(components_Picker_6_Fct_Elec_Modes_XC, LayoutOptions.StartAndExpand, null, "Characteristic1.MF_ELYS_6_index");

            var phoneLayoutXc = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            phoneLayoutXc.Children.Add(phoneCellHeaderXc);
            phoneLayoutXc.Children.Add(components_Picker_5_Fct_Elec_Modes_XC);
            phoneLayoutXc.Children.Add(components_Picker_6_Fct_Elec_Modes_XC);

            components_Picker_5_Fct_Elec_Modes_XC_ = new Picker_5_Fct_Elec_Modes_XC();
            SetupModePicker(components_Picker_5_Fct_Elec_Modes_XC_, LayoutOptions.EndAndExpand, inverseBoolean, "Characteristic1.MF_ELYS_5_index");
            components_Picker_6_Fct_Elec_Modes_XC_ = new Picker_6_Fct_Elec_Modes_XC();
            SetupModePicker(components_Picker_6_Fct_Elec_Modes_XC_, LayoutOptions.EndAndExpand, null, "Characteristic1.MF_ELYS_6_index");
            help_electrolysis_tablet_XC = CreateHelpImage(LayoutOptions.End);

            var tabletLayoutXc = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            tabletLayoutXc.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic1.ELB_XLC", "{0}"));
            tabletLayoutXc.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic1.ELB_CELL", "{0}"));
            tabletLayoutXc.Children.Add(components_Picker_5_Fct_Elec_Modes_XC_);
            tabletLayoutXc.Children.Add(components_Picker_6_Fct_Elec_Modes_XC_);
            tabletLayoutXc.Children.Add(help_electrolysis_tablet_XC);

            ComponantD.Children.Add((View)new OnIdiom<View> { Phone = phoneLayoutXc, Tablet = tabletLayoutXc });
            Children.Add(ComponantD);

            // Production details
            ComponantE = new StackLayout
            {
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(ComponantE, 1);
            Grid.SetColumn(ComponantE, 0);
            Grid.SetColumnSpan(ComponantE, 2);

            var currentDurationLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            currentDurationLayout.Children.Add(CreateLabel("zallazoLabelWeather", false, "Translator[current_duration]", "{0}:"));
            currentDurationLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic3.elec_actual_time", "{0}"));
            ComponantE.Children.Add(currentDurationLayout);

            var expectedDurationLayout = new StackLayout();
            expectedDurationLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic1.MF_ELYS_is_OFF_or_REG", converter: inverseBoolean));
            expectedDurationLayout.Orientation = StackOrientation.Horizontal;
            expectedDurationLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
            expectedDurationLayout.Children.Add(CreateLabel("zallazoLabelWeather", false, "Translator[expected_duration]", "{0}:"));
            expectedDurationLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic3.prod_clc", "{0}"));
            expectedDurationLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "Translator[hours_per_day]", null));
            ComponantE.Children.Add(expectedDurationLayout);

            var productionDisabledLabel = new Label();
            productionDisabledLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic2.EC_PROD", converter: inverseBoolean));
            productionDisabledLabel.Style = GetResource<Style>("zallazoLabelTitle");
            productionDisabledLabel.SetBinding(Label.TextProperty, new Binding("Translator[production_disabled]"));
            ComponantE.Children.Add(productionDisabledLabel);

            var productionLayout = new StackLayout();
            Grid.SetRow(productionLayout, 2);
            Grid.SetColumn(productionLayout, 1);
            productionLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic2.EC_PROD"));

            Label productionPausedLabel = CreateLabel("zallazoLabelTitle", false, "Translator[production_paused]", null);
            productionPausedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic2.EC_PWAIT"));
            productionLayout.Children.Add(productionPausedLabel);

            var productionRunningLayout = new StackLayout();
            productionRunningLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic2.EC_PWAIT", converter: inverseBoolean));

            var polarityLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            polarityLayout.Children.Add(CreateLabel("zallazoLabelWeather", false, "Translator[polarity]", "{0}:"));
            polarityLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic2.EC_POLAR_label", null));
            productionRunningLayout.Children.Add(polarityLayout);

            var chlorineLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            chlorineLayout.Children.Add(CreateLabel("zallazoLabelWeather", false, "Translator[chlorine_production]", "{0}:"));
            Label chlorineGramsLabel = CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic2.v_iprod", "{0} g/h");
            chlorineGramsLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.ServiceZALLAZO.is_meteor_xc", converter: inverseBoolean));
            chlorineLayout.Children.Add(chlorineGramsLabel);
            Label chlorineAmpsLabel = CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic2.v_iprod", "{0} A");
            chlorineAmpsLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.ServiceZALLAZO.is_meteor_xc"));
            chlorineLayout.Children.Add(chlorineAmpsLabel);
            productionRunningLayout.Children.Add(chlorineLayout);

            productionLayout.Children.Add(productionRunningLayout);
            ComponantE.Children.Add(productionLayout);

            // Time setpoint
            var setpointLayout = new StackLayout();
            setpointLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.ServiceZALLAZO.display_consigne"));
            setpointLayout.SetBinding(StackLayout.OrientationProperty, new Binding("stackOrientation"));
            setpointLayout.VerticalOptions = LayoutOptions.CenterAndExpand;

            var setpointValueLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            setpointValueLayout.Children.Add(CreateLabel("zallazoLabelWeather", false, "Translator[time_setpoint]", "{0}:"));
            setpointValueLayout.Children.Add(CreateLabel("zallazoLabelTitle", true, "DeviceBleListVM.Characteristic2.el_prog", "{0}h"));
            setpointLayout.Children.Add(setpointValueLayout);

            SliderCustom phoneSlider = CreateSetpointSlider();
            phoneSlider.Margin = new Thickness(90, 0, 0, 0);
            SliderCustom tabletSlider = CreateSetpointSlider();
            setpointLayout.Children.Add((View)new OnIdiom<View> { Phone = phoneSlider, Tablet = tabletSlider });
            ComponantE.Children.Add(setpointLayout);

            // Start and end hours
            var hoursLayout = new StackLayout();
            Grid.SetRow(hoursLayout, 2);
            Grid.SetColumnSpan(hoursLayout, 2);
            hoursLayout.HorizontalOptions = LayoutOptions.CenterAndExpand;
            hoursLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.ServiceZALLAZO.display_consigne_xc"));
            hoursLayout.Orientation = StackOrientation.Vertical;

            var programHoursLayout = new StackLayout();
            programHoursLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic1.MF_ELYS_is_PROG"));
            programHoursLayout.Orientation = StackOrientation.Horizontal;
            programHoursLayout.Children.Add(CreateSmallLabel("Start"));
            PickerTimeSpan_p1_on = new PickerTimeSpanWithoutHyphens();
            SetupTimePicker(PickerTimeSpan_p1_on, "Characteristic2.ely_on_fullhours");
            programHoursLayout.Children.Add(PickerTimeSpan_p1_on);
            programHoursLayout.Children.Add(CreateSmallLabel("End"));
            PickerTimeSpan_p1_off = new PickerTimeSpanWithHyphens();
            SetupTimePicker(PickerTimeSpan_p1_off, "Characteristic2.ely_off_fullhours");
            programHoursLayout.Children.Add(PickerTimeSpan_p1_off);
            hoursLayout.Children.Add(programHoursLayout);

            var autoHoursLayout = new StackLayout();
            autoHoursLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("DeviceBleListVM.Characteristic1.MF_ELYS_is_AUTO"));
            autoHoursLayout.Orientation = StackOrientation.Horizontal;
            autoHoursLayout.Children.Add(CreateSmallLabel("Start"));
            autoHoursLayout.Children.Add(CreateHourLabel("DeviceBleListVM.Characteristic1.p1_on_fullhours_display"));
            autoHoursLayout.Children.Add(CreateSmallLabel("End"));
            autoHoursLayout.Children.Add(CreateHourLabel("DeviceBleListVM.Characteristic2.ely_auto_off"));
            hoursLayout.Children.Add(autoHoursLayout);

            ComponantE.Children.Add(hoursLayout);
            Children.Add(ComponantE);
        }

        private T GetResource<T>(string key)
        {
            object value;
            // Local resources take precedence. A key missing here falls back to the application
            // dictionary, whose indexer throws if the key is absent there too.
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                // The cast throws if the resource is not of type T.
                return (T)value;
            }
            return (T)Application.Current.Resources[key];
        }

        /// <summary>
        /// With stringFormat "{0} g/h" and a bound value of 12, the label reads "12 g/h".
        /// </summary>
        private Label CreateLabel(string styleKey, bool bold, string path, string stringFormat)
        {
            var label = new Label();
            if (bold)
            {
                label.FontAttributes = FontAttributes.Bold;
            }
            // A FontAttributes value set locally outranks any value the style sets, so bold holds
            // whatever the style says.
            label.Style = GetResource<Style>(styleKey);
            // A null stringFormat shows the bound value as is.
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            label.VerticalOptions = LayoutOptions.Center;
            return label;
        }

        private Label CreateSmallLabel(string text)
        {
            return new Label
            {
                Style = GetResource<Style>("zallazoLabelSmall"),
                Text = text
            };
        }

        /// <summary>
        /// Unlike CreateLabel, this sets a fixed size and colour instead of a style, so theme
        /// styles leave these hour values unchanged.
        /// </summary>
        private static Label CreateHourLabel(string path)
        {
            var label = new Label { FontSize = 18 };
            label.SetBinding(Label.TextProperty, new Binding(path));
            label.TextColor = Color.White;
            label.VerticalOptions = LayoutOptions.Center;
            return label;
        }

        /// <summary>
        /// The icon is always 40 by 40. Only the alignment differs: EndAndExpand in the phone
        /// header and End in the tablet row.
        /// </summary>
        private static Image CreateHelpImage(LayoutOptions horizontalOptions)
        {
            return new Image
            {
                HeightRequest = 40,
                HorizontalOptions = horizontalOptions,
                Source = "ic_help",
                WidthRequest = 40
            };
        }

        private void SetupModePicker(PickerCustom picker, LayoutOptions horizontalOptions, IValueConverter visibilityConverter, string indexPath)
        {
            // Rebinding BindingContext to DeviceBleListVM makes the following paths relative to
            // it, so they omit that prefix.
            picker.SetBinding(BindableObject.BindingContextProperty, new Binding("DeviceBleListVM"));
            // The write is allowed on focus, before the user picks. The picker's default two-way
            // SelectedIndex binding then sends the choice back to the index property.
            picker.Focused += AllowWrite;
            picker.HorizontalOptions = horizontalOptions;
            // Callers pass the inverse converter for the 5-mode picker and null for the 6-mode
            // one, so exactly one of each pair is visible.
            picker.SetBinding(VisualElement.IsVisibleProperty, new Binding("ServiceZALLAZO.ORP_option_and_no_errors", converter: visibilityConverter));
            picker.Mode = "mf";
            picker.Position = "0";
            // Phone and tablet copies bind the same index path, so both show the same selection
            // whichever layout OnIdiom keeps.
            picker.SetBinding(Xamarin.Forms.Picker.SelectedIndexProperty, new Binding(indexPath));
            picker.VerticalOptions = LayoutOptions.CenterAndExpand;
        }

        /// <summary>
        /// Unlike SetupModePicker, this leaves visibility to programHoursLayout, which shows only
        /// while MF_ELYS_is_PROG is true.
        /// </summary>
        private void SetupTimePicker(PickerCustom picker, string indexPath)
        {
            picker.SetBinding(BindableObject.BindingContextProperty, new Binding("DeviceBleListVM"));
            picker.Focused += AllowWrite;
            picker.Mode = "el";
            picker.SetBinding(Xamarin.Forms.Picker.SelectedIndexProperty, new Binding(indexPath));
        }

        private static SliderCustom CreateSetpointSlider()
        {
            var slider = new SliderCustom();
            slider.SetBinding(BindableObject.BindingContextProperty, new Binding("DeviceBleListVM"));
            slider.HorizontalOptions = LayoutOptions.EndAndExpand;
            // The setpoint spans 1 to 24 hours. The two-way binding sends slider moves back to
            // el_prog.
            slider.Maximum = 24;
            slider.Minimum = 1;
            slider.Mode = "ep";
            slider.SetBinding(Xamarin.Forms.Slider.ValueProperty, new Binding("Characteristic1.el_prog", BindingMode.TwoWay));
            return slider;
        }

        /// <summary>
        /// This runs on each focus of a mode or hour picker. The setpoint slider has no such
        /// handler.
        /// </summary>
        private void AllowWrite(object sender, FocusEventArgs focusEventArgs)
        {
            MainWifiController.MainPage.AllowOneWrite();
        }
    }
}
