/*
 * Shows a popup where the user enters or picks a Wi-Fi SSID and password and sends them to the
 * connected Bluetooth device, then switches the app to Wi-Fi mode and starts a scan after a fixed
 * wait. The send path goes from the send button through a 5 GHz confirmation and, when development
 * features are enabled, a password check that reads a status characteristic back from the device.
 * Saved SSIDs are kept in one '&'-joined configuration property, "LoginsSaves", and each password
 * is kept in SecureStorage with its SSID as the key. The in-memory logins list feeds the picker,
 * and OnAppearing fills the entries and reloads that list each time the popup is shown.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Library_Wifi_Xamarin.Controllers;
using Library_Wifi_Xamarin.ViewModels;

using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;

using System.Collections.Generic;
using System.Linq;

using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Library_Wifi_Xamarin.Components
{
    /// <summary>
    /// Cette classe correspond au popup de saisie des identifiants Wi-Fi
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoWifiPopup : PopupPage
    {
        /// <summary>
        /// Passed as the connection parameters to both ConnectToKnownDeviceAsync calls. It is never
        /// assigned, so its default value is what is used.
        /// </summary>
        private ConnectParameters cancellationToken;
        const int WAIT_TIME_DEVICE_BLE_TO_WIFI = 15000;
        /// <summary>
        /// Casts the page's BindingContext, so the device writes below need it to hold an
        /// MvxNotifyViewModel.
        /// </summary>
        protected MvxNotifyViewModel bindingContext => (MvxNotifyViewModel)base.BindingContext;

        /// <summary>
        /// Saved SSIDs shown by the picker, oldest first. It holds no empty entries once
        /// ClearLogins has run.
        /// </summary>
        private List<string> logins = new List<string>();
        /// <summary>
        /// Terminates each SSID in the stored "LoginsSaves" string, so an SSID that itself contains
        /// '&amp;' is split into two entries when the string is loaded again.
        /// </summary>
        char separator = '&';

        /// <summary>
        /// Constructeur
        /// </summary>
        public InfoWifiPopup()
        {
            // Name used as the method tag in the debug log lines.
            var MethodName = nameof(InfoWifiPopup);
            InitializeComponent();

            // Gives the popup a scale animation when it opens and closes.
            Animation = new ScaleAnimation();

            wifi_send.Clicked += (sender, e) => {
                CheckAndSendWifiInfos();
            };

            see_password.Clicked += (sender, e) => {
                SeePassword();
            };

            abort_button.Clicked += (sender, e) => {
                abort();
            };

            picker_button.Clicked += (sender, e) => {
                PickerButton();
            };

            ClearLogins();
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ClearLogins");

            // The picker starts out bound to the empty list; LoadLogin rebinds it when the popup
            // appears.
            picker.ItemsSource = logins;
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins.Count", logins.Count);

            picker.SelectedIndexChanged += ((object sender, EventArgs args) =>
            {
                // -1 means no saved SSID is selected, and in that case the entries are left
                // unchanged.
                if (picker.SelectedIndex == -1)
                {
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "picker.SelectedIndex ", picker.SelectedIndex);
                }
                else
                {
                    // A chosen SSID fills the SSID entry, and its password is read from
                    // SecureStorage using that SSID as the key.
                    wifi_ssid.Text = picker.Items[picker.SelectedIndex];
                    wifi_password.Text = LoadPassword(picker.Items[picker.SelectedIndex]).Result;
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_ssid.Text ", wifi_ssid.Text);
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_ssid.Text ", MaskPassword(wifi_password.Text));
                }
            });

            // Editing either entry by hand drops the picker selection, so the entries no longer
            // count as a saved pair.
            wifi_ssid.TextChanged += OnLoginsChanged;
            wifi_password.TextChanged += OnLoginsChanged;
        }

        /// <summary>
        /// Null and empty values pass through unchanged, so a log still shows that no password is
        /// present. Any other value becomes eight asterisks, whatever its length.
        /// </summary>
        private static string MaskPassword(string password)
        {
            return string.IsNullOrEmpty(password) ? password : "********";
        }

        /// <summary>
        /// The picker stays hidden. The visible button gives it focus so its selection list opens
        /// from the button.
        /// </summary>
        private void PickerButton()
        {
            picker.IsVisible = false;
            picker.IsEnabled = true;
            picker.Focus();
        }

        private void OnLoginsChanged(object sender, TextChangedEventArgs e)
        {
            var MethodName = nameof(OnLoginsChanged);
            picker.SelectedIndex = -1; DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "picker.SelectedIndex ", picker.SelectedIndex);
            ClearLogins(); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ClearLogins");
        }

        /// <summary>
        /// Builds a text listing of every saved SSID with a masked password. For example, ["Home"]
        /// with a stored password gives "LOG : Home\nMDP : ********\n\n". Each password is read
        /// synchronously with .Result.
        /// </summary>
        public string PrintLogins()
        {
            var MethodName = nameof(PrintLogins); string result = "";
            for (int i = 0; i < logins.Count; i++)
            {
                string login = logins[i];
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "login", login);
                result = result + "LOG : " + login + "\nMDP : " + MaskPassword(LoadPassword(login).Result) + "\n\n";
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "result", result);
            }
            return result;
        }

        /// <summary>
        /// Clears the stored SSID list and starts a new in-memory list. SecureStorage.RemoveAll
        /// erases every SecureStorage entry of the app, not only the Wi-Fi passwords.
        /// </summary>
        public void DeleteAllLogins()
        {
            string MethodName = nameof(MethodName);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", logins.Count);
            ConfigurationController.SetProperties("LoginsSaves", null);
            logins = new List<string>();
            SecureStorage.RemoveAll();
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", logins.Count);
        }

        private void abort()
        {
            // The close call is not awaited, and no loading or device state is reset here.
            Navigation.RemovePopupPageAsync(this);
        }

        private async void CheckAndSendWifiInfos()
        {
            // condition_wifi4G records that the band check passed or was accepted. condition_ssid
            // records that the device accepted the password, or is set directly when that check is
            // skipped.
            var MethodName = nameof(sendWifiInfos); bool condition_wifi4G = false; bool condition_ssid = false;

            // AllowOneWrite and StartLoading run before any check. When the 5 GHz prompt is
            // declined or the password is refused, the loading is stopped at the end and
            // AllowOneWrite is not reversed.
            MainWifiController.MainPage.AllowOneWrite(); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "AllowOneWrite");
            LoadingController.StartLoading(MainWifiController.Translator["connecting"]); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "StartLoading", MainWifiController.Translator["connecting"]);

            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Does the SSID contain 5G ?");

            // The test is case-sensitive and covers only "5g" and "5G". For example, "Box-5G" and
            // "box5g" trigger the prompt, while "Box-2.4" sets condition_wifi4G directly.
            if (wifi_ssid.Text.Contains("5g") || wifi_ssid.Text.Contains("5G"))
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "The SSID contain 5G");
                // Answering yes accepts the restriction and lets the send go on. Answering no
                // leaves condition_wifi4G false, which ends in StopLoading at the bottom of the
                // method.
                if (await MainWifiController.UserDialogs.ConfirmAsync(MainWifiController.Translator["equipment_restriction_message"], MainWifiController.Translator["equipment_restriction_title"],
                    MainWifiController.Translator["yes"], MainWifiController.Translator["no"]))
                {
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Condition_5G_OK");
                    condition_wifi4G = true;
                }
            }
            else
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "The SSID does not contain 5G");
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Condition_5G_OK");
                condition_wifi4G = true;
            }

            // When this flag is off, the device check is skipped and the password is assumed to be
            // accepted.
            if (DebugController.enable_features_in_development)
            {

                //Gestion des erreurs du mot de passe
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "We check that the SSID and the password works");

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "we save the Bluetooth device to connect to it later");

                // The device is stored before DisconnectAllDevices so its Id is still available
                // for the reconnects that follow.
                IDevice last_device = MainWifiController.BleController.ConnectedDevice.Device;
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "last_device", last_device);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "last_device.Id", last_device.Id);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "last_device.Name", last_device.Name);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "last_device.NativeDevice", last_device.NativeDevice);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "last_device.Rssi", last_device.Rssi);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "last_device.State", last_device.State);

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "WriteToDeviceZALLAZO Begin");
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_ssid.Text", wifi_ssid.Text);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_password.Text", MaskPassword(wifi_password.Text));
                // Sends the credentials through DeviceWifiListVM so the device can try them before
                // the final send.
                await bindingContext.DeviceWifiListVM.WriteToDeviceZALLAZO("ssid:" + wifi_ssid.Text, "pwd:" + wifi_password.Text);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "WriteToDeviceZALLAZO End");

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "DisconnectAllDevices Begin");
                await MainWifiController.BleController.DeviceBleListVM.DisconnectAllDevices();
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "DisconnectAllDevices End");

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Delay Begin");
                // Fixed five-second pauses separate the disconnect, the first reconnect and the
                // status read.
                await Task.Delay(5000);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Delay End");

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ConnectToDeviceAsync Begin");
                // A failed first reconnect is only logged, and the method goes on to the second
                // connect attempt.
                try { await MainWifiController.BleController.Adapter.ConnectToKnownDeviceAsync(last_device.Id, cancellationToken); }
                catch (DeviceConnectionException) { DebugController.PrintToConsole(GetType().Name, MethodName, "CATCH", "... could not connect to device"); }
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ConnectToDeviceAsync End");

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Delay Begin");
                await Task.Delay(5000);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Delay End");

                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "GetSSIDStateAsync Begin");
                // The device returned by this second connect is the one whose status
                // characteristic is read.
                var connect = await MainWifiController.BleController.Adapter.ConnectToKnownDeviceAsync(last_device.Id, cancellationToken);
                string response = await GetSSIDStateAsync(connect);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "GetSSIDStateAsync End");

                // GetSSIDStateAsync returns "password accepted" only when the accept marker is
                // read. Any other string, including a refusal or an error text, leaves
                // condition_ssid false.
                if (response.Contains("password accepted"))
                {
                    condition_ssid = true;
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "SUCCES", response);
                }
                else
                {
                    condition_ssid = false;
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ERROR", response);
                }

                last_device = null;

            } else
            {
                condition_ssid = true;
            }
           

            // Both conditions must hold before sendWifiInfos runs, and then the loading started
            // above stays up for sendWifiInfos to replace.
            if (condition_wifi4G)
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Condition_5G_OK");
                if (condition_ssid)
                {
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Condition_SSID_OK");
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Begin sendWifiInfos");
                    // sendWifiInfos is async void and is not awaited, so the "End" log below is
                    // written as soon as its first await yields, not when it finishes.
                    sendWifiInfos();
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "End sendWifiInfos");
                }
            }
            // Stops the "connecting" loading on every path that does not send, whether the prompt
            // was declined or the password was not accepted.
            if (!condition_wifi4G || !condition_ssid) LoadingController.StopLoading();
        }

        /// <summary>
        /// Reads the device's status characteristic once a second until it reports one of two
        /// markers, and returns "password accepted" or "password refused". As long as neither
        /// marker is read, the loop never ends and has no timeout. Any exception, including a
        /// missing service or characteristic, is logged, reported, and returned as text starting
        /// with "error : ".
        /// </summary>
        private async Task<string> GetSSIDStateAsync(IDevice device)
        {
            var MethodName = nameof(GetSSIDStateAsync);

            try
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "WHILE - BEGIN");

                //Initialisation du service avec l'uuid associé
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "device", device);
                // The service and characteristic are looked up by fixed UUIDs that must match the
                // device firmware.
                var service = await device.GetServiceAsync(Guid.Parse("965d5ba9-e309-4de6-9ed6-2f10c79e6c9a"));
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "service.Id", service.Id);

                //Initialisation de la caractéristique avec l'uuid associé
                var characteristic = await service.GetCharacteristicAsync(Guid.Parse("12341111-9012-3456-7890-123456789011"));
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "characteristic.Id", characteristic.Id);

                //On met à jour la caractéristique avec la valeur de retour du SSID
                while (true)
                {
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Begin to update value");
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "beginning of updating");

                    var bytes = await characteristic.ReadAsync();

                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "End to update value");
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "bytes", bytes);

                    // The raw bytes are turned into a string so the status markers can be found by
                    // a text search.
                    string response = FormulaController.ByteArrayToString(bytes);
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "response", response);
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "response.ToString()", response.ToString());

                    // A response containing "aa000000" counts as accepted and one containing
                    // "0f000000" as refused. Anything else means the device has not decided yet,
                    // and the loop reads again.
                    if (response.ToString().Contains("aa000000"))
                    {
                        DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Mot de passe accepté");
                        MainWifiController.MainPage.DisplayState("Mot de passe accepté");
                        return "password accepted";
                    } else if (response.Contains("0f000000")) {
                        DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Mot de passe refusé");
                        MainWifiController.MainPage.DisplayState("Mot de passe refusée");
                        return "password refused";
                    }

                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "beginning of waiting");
                    // One second passes between reads, so each loop takes at least that long plus
                    // the BLE read time.
                    await Task.Delay(1000);
                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ending of waiting");

                    DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ending of updating");
                }
            }
            catch (Exception exception)
            {
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.Data", exception.Data);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.HelpLink", exception.HelpLink);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.HResult", exception.HResult);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.InnerException", exception.InnerException);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.Message", exception.Message);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.Source", exception.Source);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "exception.StackTrace", exception.StackTrace);
                // The report call is not awaited, so the error string is returned without waiting
                // for it.
                AppCenterController.SendInformationToAppCenterAsync(exception);
                return "error : " + exception;
            }
        }

        /// <summary>
        /// Saves the credentials, writes them to the device, switches to Wi-Fi mode and starts a
        /// Wi-Fi scan after the warm-up wait. CheckAndSendWifiInfos calls it without awaiting.
        /// </summary>
        private async void sendWifiInfos()
        {
            var MethodName = nameof(sendWifiInfos);

            // The SSID and password are stored before the device write, so they appear in the
            // picker next time.
            await SaveCreditencials(wifi_ssid.Text, wifi_password.Text);

            // This write goes through DeviceBleListVM, unlike the check write in
            // CheckAndSendWifiInfos, which uses DeviceWifiListVM.
            await bindingContext.DeviceBleListVM.WriteToDeviceZALLAZO("ssid:" + wifi_ssid.Text, "pwd:" + wifi_password.Text);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_ssid.Text", wifi_ssid.Text);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_password.Text", MaskPassword(wifi_password.Text));

            // The device is switched to Wi-Fi mode, and the scan starts only after
            // WAIT_TIME_DEVICE_BLE_TO_WIFI, which is 15000 ms or 15 seconds, giving the device
            // time to come up on Wi-Fi.
            // Started from the Velviria settings page, the settings page may never have been built.
            if (MainWifiController.SettingsPage != null) { MainWifiController.SettingsPage.ToggleModWifiFunction(); }
            else { MainWifiController.VelviriaSettingsPage.ToggleModWifiFunction(); }
            // The mode switch is requested before the warm-up wait starts.
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ToggleModWifiFunction");

            // A new loading message covers the warm-up wait that follows.
            LoadingController.StartLoading(MainWifiController.Translator["wifi_warming_up"]); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "StartLoading", MainWifiController.Translator["wifi_warming_up"]);

            await Task.Delay(WAIT_TIME_DEVICE_BLE_TO_WIFI); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "Task.Delay", WAIT_TIME_DEVICE_BLE_TO_WIFI);

            // The scan is started without awaiting, so this method ends once the scan has been
            // launched.
            MainWifiController.MainPage.StartWifiScanAsync(); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "StartWifiScanAsync");

        }

        /// <summary>
        /// Flips whether the password is masked. The button then shows the label for the next
        /// action: "password_show" while the text is hidden and "password_hide" while it is
        /// visible.
        /// </summary>
        private void SeePassword()
        {
            var MethodName = nameof(SeePassword);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_password.IsPassword", wifi_password.IsPassword);

            if (wifi_password.IsPassword == false)
            {
                see_password.Text = MainWifiController.Translator["password_show"];
                wifi_password.IsPassword = true;
            } else if(wifi_password.IsPassword == true)
            {
                see_password.Text = MainWifiController.Translator["password_hide"];
                wifi_password.IsPassword = false;
            }

            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_password.IsPassword", wifi_password.IsPassword);
        }

        /// <summary>
        /// Pre-fills the SSID with the network the phone is currently on and looks up its stored
        /// password. An SSID that was never saved gives whatever LoadPassword returns for a missing
        /// key.
        /// </summary>
        private async Task GetLoginAndPassword()
        {
            var MethodName = nameof(GetLoginAndPassword);
            wifi_ssid.Text = MainWifiController.TcpUdpController.GetCurrentWifiSsid();
            wifi_password.Text = await LoadPassword(wifi_ssid.Text);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_ssid.Text", wifi_ssid.Text);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "wifi_password.Text", MaskPassword(wifi_password.Text));
        }

        /// <summary>
        /// Both parts must be saved together: SaveLogin makes the SSID show in the picker, and
        /// SavePassword stores the secret under the same SSID key.
        /// </summary>
        public async Task SaveCreditencials(string login, string password)
        {
            var MethodName = nameof(SaveCreditencials);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "login", login);
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "password", MaskPassword(password));

            SaveLogin(login);
            await SavePassword(login, password);
        }

        /// <summary>
        /// Fonction qui permet de convertir une pile de chaine de caractère en une succession de caractère de fin.
        /// </summary>
        /// <param name="logins"> Pile de chaine de caractère(s).</param>
        /// <returns>Succession de caractère de fin.</returns>
        private string ListStringToString(List<string> logins)
        {
            // Each entry is followed by the separator, so ["A","B"] becomes "A&B&". An empty list
            // gives "".
            string result = "";
            for (int i = 0; i < logins.Count; i++)
            {
                string login = logins[i];
                result = result + login + separator;
            }
            return result;
        }

        /// <summary>
        /// Fonction qui permet de convertir une succession de caractère de fin qui contiens les données d'authentification.
        /// </summary>
        /// <param name="login">Succession que caractères de fin.</param>
        /// <returns>La liste de chaines de caractères qui permet le fonctionnement de la textbox.</returns>
        private List<string> StringToListString(string login)
        {
            // Because of the trailing separator, "A&B&" splits into ["A","B",""]. ClearLogins
            // removes that empty last entry.
            return login.Split(separator).ToList();
        }

        /// <summary>
        /// Fonction qui permet de retirer les données inutiles de la pile de chaines de caractères.
        /// </summary>
        private void ClearLogins()
        {
            var MethodName = nameof(ClearLogins); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", logins.Count);
            // Removes every empty string, not only the first one, and then rebinds the picker so
            // it shows the cleaned list. When the list is empty, nothing is touched.
            if (logins.Count > 0)
            {
                while (logins.Contains("")) { logins.Remove(""); }
                picker.ItemsSource = logins;
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "picker.ItemsSource", logins);
            }
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", logins.Count);
        }

        /// <summary>
        /// Fonction qui permet de mettre à jour la pile de chaines de caractères.
        /// </summary>
        /// <param name="login"> Login que l'on souhaite cacher.</param>
        private void SaveLogin(string login)
        {
            var MethodName = nameof(SaveLogin);
            // Works on wifi_ssid.Text. Removing an existing copy before Add keeps each SSID once
            // and moves the latest one to the end: [A,B] saving A gives [B,A], stored as "B&A&".
            if (logins != null && logins.Contains(wifi_ssid.Text)) { logins.Remove(wifi_ssid.Text); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins.Remove", wifi_ssid.Text); }
            logins.Add(wifi_ssid.Text); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins.Add", wifi_ssid.Text);
            string result = ListStringToString(logins); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "LoginsSaves", result);
            // The whole list is rewritten to the configuration each time, not appended to.
            ConfigurationController.SetProperties("LoginsSaves", result); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "SetProperties", result);
        }

        /// <summary>
        /// Fonction qui permet de charger la pile de chaines de caractères.
        /// </summary>
        private void LoadLogin()
        {

            string LoginsList = ""; var MethodName = nameof(LoadLogin);

            ClearLogins(); DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ClearLogins");
            try
            {
                // A failed read is reported, and LoginsList stays "", so the in-memory list is not
                // replaced.
                LoginsList = (string)ConfigurationController.GetProperties("LoginsSaves", false);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "LoginsSaves", LoginsList);
            }
            catch (Exception e)
            {
                AppCenterController.SendInformationToAppCenterAsync(e);
                
            }
            if (LoginsList != null && LoginsList != "")
            {
                // Replaces the field with the parsed list, which can still end with the "" entry
                // that ClearLogins removes below.
                logins = StringToListString(LoginsList);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", logins.Count);
            }
            else
            {
                List<string> logins = new List<string>();
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", logins.Count);
            }

            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "logins", PrintLogins());
            ClearLogins();
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ClearLogins");
            // Rebinds the picker to the list that was loaded and cleaned.
            picker.ItemsSource = logins;
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "picker.ItemsSource", logins);

        }

        /// <summary>
        /// Fonction qui permet de mettre à jour le mot de passe d'un login.
        /// </summary>
        /// <param name="login">Login du mot de passe que l'on souhaite modifier.</param>
        /// <param name="password"> Nouveau mot de passe</param>
        private async Task SavePassword(string login, string password)
        {
            var MethodName = nameof(SavePassword);
            try
            {
                // The SSID is the storage key, so saving the same SSID again overwrites its old
                // password.
                await SecureStorage.SetAsync(login, password);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "login", login);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "password", MaskPassword(password));
            }
            catch(Exception e) { AppCenterController.SendInformationToAppCenterAsync(e); }
        }

        /// <summary>
        /// Fonction qui permet de récuperer le mot de passe d'un login.
        /// </summary>
        /// <param name="login"> Login associé au mot de passe.</param>
        /// <returns>Le mot de passe associé au login.</returns>
        private async Task<string> LoadPassword(string login)
        {
            // Starts as "" so a failed read returns an empty string. When the key is simply
            // missing, SecureStorage.GetAsync returns null instead.
            var MethodName = nameof(LoadPassword); string password = "";

            try
            {
                password = await SecureStorage.GetAsync(login);
                DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "password", MaskPassword(password));
            }
            catch (Exception e) { AppCenterController.SendInformationToAppCenterAsync(e); }
            return password;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        protected override void OnAppearing()
        {
            var MethodName = nameof(OnAppearing);
            base.OnAppearing();
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "base.OnAppearing");

            // Not awaited, so the SSID and password entries are filled in while LoadLogin and the
            // rest of this method go on.
            GetLoginAndPassword();
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "GetLoginAndPassword");

            // Reloads the saved SSIDs every time the popup is shown, so the picker reflects
            // changes made since the last time.
            LoadLogin();
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "LoadLogin");

            ClearLogins(); 
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "ClearLogins");

            // Writes these two fixed values to the connected BLE device each time the popup
            // appears, without awaiting.
            MainWifiController.BleController.DeviceBleListVM.WriteToDeviceZALLAZO("projecteur", "251");
            DebugController.PrintToConsole(GetType().Name, MethodName, "INFOS", "251");
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Passes straight through to PopupPage, so the back button keeps the base popup
            // behavior.
            return base.OnBackButtonPressed();
        }

        protected override bool OnBackgroundClicked()
        {
            // Passes straight through to PopupPage, so a tap on the background keeps the base
            // popup behavior.
            return base.OnBackgroundClicked();
        }

    }
}
