/*
 * Exposes bindable state for the characteristic detail screen: highlight colours for a row of
 * colour or program choices, icon names, and a block of status strings, flags and numbers. The
 * colour getters and the LightIcon setter all read the shared color_nr value. The colour getters
 * also need EC_PROJ to be true before any row is highlighted. Most setters store into a backing
 * field and raise PropertyChanged only when the value actually changes, so bound views refresh
 * only on real transitions. LightIcon differs: it ignores the assigned value, derives the icon
 * from color_nr and the active projector, and notifies on every assignment.
 */
using System;
using Acr.UserDialogs;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Xamarin.Forms;

namespace Library_Wifi_Xamarin.ViewModels.BLE {
    public partial class CharacteristicDetailViewModel : BaseViewModel {

        /// <summary>
        /// Each backgroundcolor_* getter passes a fixed code to GetSelectedColor, so the button
        /// whose code equals color_nr is highlighted and the others stay transparent. These getters
        /// have no setter and raise no notification of their own, so a view sees a new highlight
        /// only when something raises PropertyChanged for them.
        /// </summary>
        public Color backgroundcolor_random_parade {
            get {
                return GetSelectedColor("22");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_freeze_color {
            get {
                return GetSelectedColor("26");
            }
        }
        
        public Xamarin.Forms.Color backgroundcolor_american {
            get {
                return GetSelectedColor("16");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_sam {
            get {
                return GetSelectedColor("17");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_romance {
            get {
                return GetSelectedColor("18");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_royal {
            get {
                return GetSelectedColor("19");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_carribean {
            get {
                return GetSelectedColor("20");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_party {
            get {
                return GetSelectedColor("21");
            }
        }

        public Xamarin.Forms.Color backgroundcolor_california {
            get {
                return GetSelectedColor("22");
            }
        }

        /// <summary>
        /// Compares the code as a string against color_nr.ToString(), so the codes passed in must
        /// be plain decimal text with no padding or leading zeros.
        /// </summary>
        private Xamarin.Forms.Color GetSelectedColor(string color) {

            // Both conditions must hold. For example, color_nr 18 with EC_PROJ true highlights
            // only backgroundcolor_romance, while color_nr 18 with EC_PROJ false leaves every row
            // transparent.
            if (color == color_nr.ToString() && EC_PROJ) {
                // Reads the selection colour from the application-wide resource dictionary, so
                // that key must exist in Application.Current.Resources.
                return (Color)Application.Current.Resources["zallazoColorSelected"];
            }

            // Transparent lets the button's normal background show through for every code that is
            // not selected.
            return Color.Transparent;
        }


        /// <summary>
        /// Uses the same change-guard pattern as the properties below: assigning the current value
        /// is a no-op and raises no event.
        /// </summary>
        public PoolLevels poollevel {
            get {
                return _poollevel;
            }
            set {
                if (value != _poollevel) {
                    _poollevel = value;
                    RaisePropertyChanged(() => poollevel);
                }
            }
        }
        public string PowerLightIcon {
            get => _powerLightIcon;
            set {
                if (value != _powerLightIcon) {
                    _powerLightIcon = value;
                    RaisePropertyChanged(() => PowerLightIcon);
                }
            }
        }

        /// <summary>
        /// The getter returns whatever the setter last computed. Any assignment, even null,
        /// recalculates the icon, so callers set this property to refresh it rather than to choose
        /// a value.
        /// </summary>
        public string LightIcon {
            get => _lightIcon;
            set {
                
                // Reaches the projector type through the main page's binding context. That chain
                // must be populated before this setter runs. The projector and Proj.RCplus are
                // compared by their ToString text, not by value.
                if (MainWifiController.MainPage.bindingContext.DeviceBleListVM.ServiceZALLAZO.Projector.ToString() == Proj.RCplus.ToString()) {
                    // Maps color_nr to an icon name. Codes 1 to 11 are fixed colours, and 16 to 22
                    // and 26 are programs. Codes 12 to 15 and 23 to 25 are not listed and fall to
                    // the default. For example, 7 gives "ic_projector_pink".
                    switch (color_nr.ToString()) {
                        case "1": _lightIcon = "ic_projector_white"; break;
                        case "2": _lightIcon = "ic_projector_blue_deep"; break;
                        case "3": _lightIcon = "ic_projector_blue_lagoon"; break;
                        case "4": _lightIcon = "ic_projector_cyan"; break;
                        case "5": _lightIcon = "ic_projector_purple"; break;
                        case "6": _lightIcon = "ic_projector_magenta"; break;
                        case "7": _lightIcon = "ic_projector_pink"; break;
                        case "8": _lightIcon = "ic_projector_red"; break;
                        case "9": _lightIcon = "ic_projector_orange"; break;
                        case "10": _lightIcon = "ic_projector_green_emerald"; break;
                        case "11": _lightIcon = "ic_favorite_color"; break;
                        case "16": _lightIcon = "ic_fast_gradient"; break;
                        case "17": _lightIcon = "ic_slow_rainbow"; break;
                        case "18": _lightIcon = "ic_colors_parade"; break;
                        case "19": _lightIcon = "ic_techno_rhythm"; break;
                        case "20": _lightIcon = "ic_blue_variations"; break;
                        case "21": _lightIcon = "ic_random_colors"; break;
                        case "22": _lightIcon = "ic_random_parade"; break;
                        case "26": _lightIcon = "ic_freeze_color"; break;
                        // Any code not listed, such as 12 or 0, shows the cancel icon.
                        default:
                            _lightIcon = "ic_cancel_white"; break;
                    }
                } else {
                    // Projectors other than RCplus always show the white projector icon, whatever
                    // color_nr holds.
                    _lightIcon = "ic_projector_white";
                }
                // Raised unconditionally, with no equality check, so bindings refresh even when
                // the computed icon name is unchanged.
                RaisePropertyChanged(() => LightIcon); 
            }
        }

        public string WaterLevelIcon {
            get => _waterLevelIcon;
            set {
                if (value != _waterLevelIcon) {
                    _waterLevelIcon = value;
                    RaisePropertyChanged(() => WaterLevelIcon);
                }
            }
        }

        public string CoverIcon {
            get => _coverIcon;
            set {
                if (value != _coverIcon) {
                    _coverIcon = value;
                    RaisePropertyChanged(() => CoverIcon);
                }
            }
        }

        /// <summary>
        /// The IsActive* and *Icon properties hold strings, so a binding to them must expect text
        /// or convert it.
        /// </summary>
        public string IsActiveTemperature {
            get => _isActiveTemperature;
            set {
                if (value != _isActiveTemperature) {
                    _isActiveTemperature = value;
                    RaisePropertyChanged(() => IsActiveTemperature);
                }
            }
        }
        public string IsActiveWaterLevel {
            get => _isActiveWaterLevel;
            set {
                if (value != _isActiveWaterLevel) {
                    _isActiveWaterLevel = value;
                    RaisePropertyChanged(() => IsActiveWaterLevel);
                }
            }
        }

        public string IsActiveFiltration {
            get => _isActiveFiltration;
            set {
                if (value != _isActiveFiltration) {
                    _isActiveFiltration = value;
                    RaisePropertyChanged(() => IsActiveFiltration);
                }
            }
        }

        /// <summary>
        /// A plain bool, so the same visibility value can be assigned repeatedly without raising a
        /// second event.
        /// </summary>
        public bool IsVisibleModesFiltration {
            get => _isVisibleModesFiltration;
            set {
                if (value != _isVisibleModesFiltration) {
                    _isVisibleModesFiltration = value;
                    RaisePropertyChanged(() => IsVisibleModesFiltration);
                }
            }
        }
        #region

        /// <summary>
        /// The string properties in this region use reference-or-content string inequality.
        /// Changing between null and an empty string counts as a change and raises an event.
        /// </summary>
        public string etat_elb {

            get => _etat_elb;
            set {
                if (value != _etat_elb) {
                    _etat_elb = value;
                    RaisePropertyChanged(() => etat_elb);

                }
            }
        }

        /// <summary>
        /// Each bool flag in this region raises PropertyChanged only when it flips. For example,
        /// setting EC_FLOW to true twice notifies once.
        /// </summary>
        public bool EC_FLOW {

            get => _EC_FLOW;
            set {
                if (value != _EC_FLOW) {
                    _EC_FLOW = value;
                    RaisePropertyChanged(() => EC_FLOW);

                }
            }
        }

        public bool EC_ELYS {

            get => _EC_ELYS;
            set {
                if (value != _EC_ELYS) {
                    _EC_ELYS = value;
                    RaisePropertyChanged(() => EC_ELYS);

                }
            }
        }

        public bool EC_PROD {

            get => _EC_PROD;
            set {
                if (value != _EC_PROD) {
                    _EC_PROD = value;
                    RaisePropertyChanged(() => EC_PROD);

                }
            }
        }


        public string etat1_elb {

            get => _etat1_elb;
            set {
                if (value != _etat1_elb) {
                    _etat1_elb = value;
                    RaisePropertyChanged(() => etat1_elb);

                }
            }
        }
        public bool EC_GEL {

            get => _EC_GEL;
            set {
                if (value != _EC_GEL) {
                    _EC_GEL = value;
                    RaisePropertyChanged(() => EC_GEL);

                }
            }
        }
        public bool W_MFF {

            get => _W_MFF;
            set {
                if (value != _W_MFF) {
                    _W_MFF = value;
                    RaisePropertyChanged(() => W_MFF);

                }
            }
        }
        /// <summary>
        /// EC_POLAR holds a Polar value. Its guard relies on the != operator for Polar, so whether
        /// an unchanged assignment is skipped depends on how Polar defines equality.
        /// </summary>
        public Polar EC_POLAR {

            get => _EC_POLAR;
            set {
                if (value != _EC_POLAR) {
                    _EC_POLAR = value;
                    RaisePropertyChanged(() => EC_POLAR);

                }
            }
        }
        public bool EC_CALOX {

            get => _EC_CALOX;
            set {
                if (value != _EC_CALOX) {
                    _EC_CALOX = value;
                    RaisePropertyChanged(() => EC_CALOX);

                }
            }
        }
        public bool EC_MFPR {

            get => _EC_MFPR;
            set {
                if (value != _EC_MFPR) {
                    _EC_MFPR = value;
                    RaisePropertyChanged(() => EC_MFPR);

                }
            }
        }
    
        /// <summary>
        /// Holds display text kept as its own property beside EC_POLAR. Setting EC_POLAR does not
        /// update this label.
        /// </summary>
        public string EC_POLAR_label {
            get => _EC_POLAR_label;
            set {
                if (value != _EC_POLAR_label) {
                    _EC_POLAR_label = value;
                    RaisePropertyChanged(() => EC_POLAR_label);

                }
            }

        }


       

        public bool EC_PWAIT {

            get => _EC_PWAIT;
            set {
                if (value != _EC_PWAIT) {
                    _EC_PWAIT = value;
                    RaisePropertyChanged(() => EC_PWAIT);

                }
            }
        }

        public bool EC_PRODUC {

            get => _EC_PRODUC;
            set {
                if (value != _EC_PRODUC) {
                    _EC_PRODUC = value;
                    RaisePropertyChanged(() => EC_PRODUC);

                }
            }
        }


        /// <summary>
        /// A string like the other IsActive* properties, kept separate so its binding refreshes
        /// independently of the flags around it.
        /// </summary>
        public string IsActiveElectrolyse {

            get => _IsActiveElectrolyse;
            set {
                if (value != _IsActiveElectrolyse) {
                    _IsActiveElectrolyse = value;
                    RaisePropertyChanged(() => IsActiveElectrolyse);

                }
            }
        }

        public string etat2_elb {

            get => _etat2_elb;
            set {
                if (value != _etat2_elb) {
                    _etat2_elb = value;
                    RaisePropertyChanged(() => etat2_elb);

                }
            }
        }

        public bool EC_PCF {

            get => _EC_PCF;
            set {
                if (value != _EC_PCF) {
                    _EC_PCF = value;
                    RaisePropertyChanged(() => EC_PCF);

                }
            }
        }


        public bool EC_ILOW {

            get => _EC_ILOW;
            set {
                if (value != _EC_ILOW) {
                    _EC_ILOW = value;
                    RaisePropertyChanged(() => EC_ILOW);

                }
            }
        }

        public bool EC_IHIGH {

            get => _EC_IHIGH;
            set {
                if (value != _EC_IHIGH) {
                    _EC_IHIGH = value;
                    RaisePropertyChanged(() => EC_IHIGH);

                }
            }
        }

        public bool W_IPHI {

            get => _W_IPHI;
            set {
                if (value != _W_IPHI) {
                    _W_IPHI = value;
                    RaisePropertyChanged(() => W_IPHI);

                }
            }
        }

        public bool W_IPLO {

            get => _W_IPLO;
            set {
                if (value != _W_IPLO) {
                    _W_IPLO = value;
                    RaisePropertyChanged(() => W_IPLO);

                }
            }
        }

        public bool W_TMAX {

            get => _W_TMAX;
            set {
                if (value != _W_TMAX) {
                    _W_TMAX = value;
                    RaisePropertyChanged(() => W_TMAX);

                }
            }
        }




        /// <summary>
        /// The guard compares against the property getter, which returns the backing field, so it
        /// behaves the same as comparing against _prod_24h directly.
        /// </summary>
        public double prod_24h {
            get => _prod_24h;
            set {
                // Uses double.Equals rather than !=. Equals treats NaN as equal to NaN, so
                // assigning NaN twice raises only one notification, whereas != would report a
                // change every time.
                if (!value.Equals(prod_24h)) {
                    _prod_24h = value;
                    RaisePropertyChanged(() => prod_24h);

                }
            }
        }


        /// <summary>
        /// Same NaN-aware Equals guard as prod_24h. Values are stored exactly as given, with no
        /// rounding or range check, so 0 or negative inputs pass through to the view.
        /// </summary>
        public double cnt_p_min {
            get => _cnt_p_min;
            set {
                if (!value.Equals(_cnt_p_min)) {
                    _cnt_p_min = value;
                    RaisePropertyChanged(() => cnt_p_min);

                }
            }
        }



        /// <summary>
        /// Stored as a string rather than a time type, so whatever formatting the caller applies
        /// reaches the view unchanged.
        /// </summary>
        public string elec_actual_time {

            get => _elec_actual_time;
            set {
                if (value != _elec_actual_time) {
                    _elec_actual_time = value;
                    RaisePropertyChanged(() => elec_actual_time);

                }
            }
        }



        /// <summary>
        /// Another double using the Equals guard. A tiny difference such as 1.0 against 1.0000001
        /// counts as a change and triggers a refresh.
        /// </summary>
        public double prod_clc {
            get => _prod_clc;
            set {
                if (!value.Equals(_prod_clc)) {
                    _prod_clc = value;
                    RaisePropertyChanged(() => prod_clc);

                }
            }
        }


        /// <summary>
        /// Like etat_elb, etat1_elb and etat2_elb, this is a string with a change guard. Content
        /// changes are notified, and repeated identical text is ignored.
        /// </summary>
        public string etat_elc {

            get => _etat_elc;
            set {
                if (value != _etat_elc) {
                    _etat_elc = value;
                    RaisePropertyChanged(() => etat_elc);

                }
            }
        }


        public bool EC_PHON {

            get => _EC_PHON;
            set {
                if (value != _EC_PHON) {
                    _EC_PHON = value;
                    RaisePropertyChanged(() => EC_PHON);

                }
            }
        }


        /// <summary>
        /// The remaining flags follow the same bool pattern: no side effects beyond storing the
        /// value and notifying on a flip.
        /// </summary>
        public bool EC_CALB {
            get => _EC_CALB;
            set {
                if (value != _EC_CALB) {
                    _EC_CALB = value;
                    RaisePropertyChanged(() => EC_CALB);

                }
            }
        }

        public bool EC_RAZ {
            get => _EC_RAZ;
            set {
                if (value != _EC_RAZ) {
                    _EC_RAZ = value;
                    RaisePropertyChanged(() => EC_RAZ);

                }
            }
        }

        public bool EC_FICA {
            get => _EC_FICA;
            set {
                if (value != _EC_FICA) {
                    _EC_FICA = value;
                    RaisePropertyChanged(() => EC_FICA);

                }
            }
        }

        public bool EC_VFF {
            get => _EC_VFF;
            set {
                if (value != _EC_VFF) {
                    _EC_VFF = value;
                    RaisePropertyChanged(() => EC_VFF);

                }
            }
        }

        /// <summary>
        /// The last flag in the region. Like the others, it only stores and notifies, and it does
        /// not touch any other property.
        /// </summary>
        public bool EC_NCF {
            get => _EC_NCF;
            set {
                if (value != _EC_NCF) {
                    _EC_NCF = value;
                    RaisePropertyChanged(() => EC_NCF);

                }
            }
        }

        #endregion

    }


}
