/*
 * Shows a dialog where the user picks an actuator login level and enters a password, then
 * authenticates through UIControllerSingleton.LoginToActuator. One constructor offers a single
 * fixed level. The other takes a device serial number, lists every user level not above
 * CURRENT_USER_LOGIN_LEVEL, and preselects the level last used with that serial from a per-device
 * history file. On success the form sets IsAuthenticated, LastEnteredPassword and ChosenLoginLevel
 * and sets DialogResult to OK. The history file is kept encrypted on disk: each read decrypts it
 * in place, parses "serial,level" lines and encrypts it again, and each write rebuilds the whole
 * file before encrypting it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Dorrero.InsightII.PresentationLayer.UIController;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.Utilities;
using Rallara.Accent.Resources;
using Dorrero.InsightII.UserManagement;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Linq;

namespace Dorrero.InsightII.PresentationLayer.InsightIIApp
{
    public partial class ActuatorLoginFormNew : Form
    {
        /// <summary>
        /// Passphrase from which EncryptFile and DecryptFile derive the key and IV. Both methods
        /// must derive from the same value, otherwise an existing history fails to decrypt and
        /// ReadBTDeviceLoginHistoryFile treats it as empty.
        /// </summary>
        private string _encryptionKey = "password";

        /// <summary>
        /// With this constructor _serialNo stays empty, so no history is looked up and a successful
        /// login writes nothing to the history file.
        /// </summary>
        public ActuatorLoginFormNew(LoginLevel desiredLoginLevel)
        {
            InitializeComponent();

            ApplyColorScheme();

            // Product_Engineer and Dorrero_Expert share one localized engineer entry. Any other
            // level is shown under its own localized name. The list then holds exactly one item,
            // which is selected.
            if (desiredLoginLevel == LoginLevel.Product_Engineer || desiredLoginLevel == LoginLevel.Dorrero_Expert)
            {
                cmbLoginLevels.Items.Add(GetCultureSpecificString(GlobalConstants.ENGINEER));
            }
            else
            {
                cmbLoginLevels.Items.Add(GetCultureSpecificString(desiredLoginLevel.ToString()));
            }
            // Moving the selection from -1 to 0 raises SelectedIndexChanged, whose handler clears
            // the password box.
            cmbLoginLevels.SelectedIndex = 0;
        }

        private void ApplyColorScheme()
        {
            this.Text = AppResources.ACTUATOR_LOGIN_FORM_TITLE;
        }

        /// <summary>
        /// Serial number of the device being logged into. An empty value turns off both the history
        /// lookup and the history write.
        /// </summary>
        string _serialNo = String.Empty;

        public ActuatorLoginFormNew(String serialNo)
        {
            InitializeComponent();

            ApplyColorScheme();

            this._serialNo = serialNo;

            String levelText = String.Empty;

            // Users are listed in the order of UserManagementService.Instance.Users. Only the
            // engineer entry is checked for duplicates; every other qualifying name is added as it
            // comes.
            for (int i = 0; i < UserManagementService.Instance.Users.Count; i++)
            {
                // A user's Name is a LoginLevel description. GetEnumName turns it into the enum
                // name so it can be parsed and compared with the current login level by the enum's
                // numeric order. Levels equal to or below the current one are offered.
                if (GlobalConstants.CURRENT_USER_LOGIN_LEVEL >=
                    (LoginLevel)Enum.Parse(typeof(LoginLevel),
                    EnumDescConverter.GetEnumName(typeof(LoginLevel), UserManagementService.Instance.Users[i].Name)))
                {

                    if (UserManagementService.Instance.Users[i].Name == EnumDescConverter.GetEnumDescription(LoginLevel.Product_Engineer)
                        || UserManagementService.Instance.Users[i].Name == EnumDescConverter.GetEnumDescription(LoginLevel.Dorrero_Expert))
                    {
                        levelText = GetCultureSpecificString(GlobalConstants.ENGINEER);

                        // When both engineer users qualify, this check keeps only the first shared
                        // engineer entry.
                        if (!cmbLoginLevels.Items.Contains(levelText))
                            cmbLoginLevels.Items.Add(levelText);
                    }
                    else
                    {
                        levelText = GetCultureSpecificString(UserManagementService.
                                                        Instance.Users[i].Name);
                        cmbLoginLevels.Items.Add(levelText);
                    }
                }
            }

            //Read and decrypt file to dictionary.
            Dictionary<String, String> loginHistory = ReadBTDeviceLoginHistoryFile();

            // The history stores enum names (see UpdateSerialNumberAndLastLoginAccessLevel). They
            // are mapped back to the localized combo text before matching, and both engineer
            // levels map to the shared engineer entry.
            if (loginHistory.Count > 0 && loginHistory.ContainsKey(serialNo))
            {
                // Example: a history line "ABC,Dorrero_Expert" for serial ABC yields
                // "Dorrero_Expert", which is replaced by the localized engineer text before the
                // lookup in the list.
                String levelStr = loginHistory[serialNo];
                if (levelStr == LoginLevel.Dorrero_Expert.ToString() || levelStr == LoginLevel.Product_Engineer.ToString())
                {
                    levelStr = GetCultureSpecificString(GlobalConstants.ENGINEER);
                }
                else
                {
                    levelStr = GetCultureSpecificString(levelStr);
                }

                // The stored level may no longer be offered, for example when the current login
                // level is now lower. In that case the first item is selected instead.
                if (cmbLoginLevels.Items.Contains(levelStr))
                {
                    cmbLoginLevels.SelectedItem = levelStr;
                }
                else
                {
                    cmbLoginLevels.SelectedIndex = 0;
                }
            }
            else
            {
                //if no device info found in the memory then set the combobox to first item
                cmbLoginLevels.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Creates a new ComponentResourceManager over this form's resources on each call and looks
        /// up the key for the current UI culture. Keys are enum names, user names or the ENGINEER
        /// constant. ResourceManager.GetString returns null for a key it does not find.
        /// </summary>
        private static String GetCultureSpecificString(String key)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActuatorLoginFormNew));
            return resources.GetString(key);
        }

        #region Public methods and properties
        /// <summary>
        /// Holds the password exactly as typed, without trimming. It is set only after a successful
        /// login.
        /// </summary>
        public string LastEnteredPassword
        {
            get;
            private set;
        }
        /// <summary>
        /// Set to false only when LoginToActuator returns false. When an exception is thrown, the
        /// previous value is left unchanged.
        /// </summary>
        public bool IsAuthenticated
        {
            get;
            private set;
        }
        /// <summary>
        /// Set only after a successful login. Choosing the shared engineer entry yields
        /// Product_Engineer here.
        /// </summary>
        public LoginLevel ChosenLoginLevel
        {
            get;
            private set;
        }
        #endregion

        #region Private methods and event handlers
        /// <summary>
        /// A blank or whitespace-only password is rejected before any lookup. Otherwise the
        /// selected text is mapped back to a LoginLevel and sent to LoginToActuator. All failure
        /// paths show the same message and clear the password box, so the user can retry without
        /// reopening the dialog.
        /// </summary>
        private void BtnLogin_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                try
                {
                    // This default is replaced on every path below before it is used.
                    LoginLevel selectedLoginLevel = LoginLevel.Operator;
                    // The shared engineer entry always logs in as Product_Engineer, never as
                    // Dorrero_Expert.
                    if (cmbLoginLevels.SelectedItem.ToString() == GetCultureSpecificString(GlobalConstants.ENGINEER))
                    {
                        selectedLoginLevel = LoginLevel.Product_Engineer;
                    }
                    else
                    {
                        // The item is a user's localized name: the user's own name is the level's
                        // description.
                        selectedLoginLevel = (LoginLevel)Enum.Parse(typeof(LoginLevel),
                                                EnumDescConverter.GetEnumName(typeof(LoginLevel),
                                                UserManagementService.Instance.Users.First(delegate(User user)
                                                {
                                                    // If no user's localized name equals the selected
                                                    // text, First throws InvalidOperationException. The
                                                    // general catch below turns that into the
                                                    // login-failed message.
                                                    return GetCultureSpecificString(user.Name) == cmbLoginLevels.SelectedItem.ToString();
                                                }).Name));
                    }
                    // The untrimmed password is sent, even though only the trimmed text was
                    // checked for emptiness. ActuatorAuthenticationFailedException thrown from
                    // this call is handled in its own catch below.
                    if (UIControllerSingleton.Instance.LoginToActuator(selectedLoginLevel, txtPassword.Text))
                    {
                        IsAuthenticated = true;
                        LastEnteredPassword = txtPassword.Text;
                        ChosenLoginLevel = selectedLoginLevel;
                        // On a form shown with ShowDialog, setting DialogResult closes the dialog
                        // once this handler returns. The history write below still runs first.
                        this.DialogResult = DialogResult.OK;
                        // The login stands even when the history cannot be written; a dialog
                        // opened without a serial number records nothing.
                        try
                        {
                            if (!String.IsNullOrEmpty(_serialNo))
                            {
                                UpdateSerialNumberAndLastLoginAccessLevel(_serialNo, selectedLoginLevel);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Write(ex);
                        }
                    }
                    else
                    {
                        IsAuthenticated = false;
                        MessageBox.Show(Dorrero.Resources.CommonAppResources.ACTUAOR_LOGIN_FAILED,
                                         AppResources.INSIGHT_II,
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Only the password is cleared; the selected level stays as it was.
                        txtPassword.Text = String.Empty;
                        
                    }
                }
                catch(ActuatorAuthenticationFailedException aafEx)
                {
                    // Here only the exception message is logged, at Information level. Other
                    // exceptions are logged in full in the next catch.
                    LogWriter.Write(LogWriter.Level.Information, aafEx.Message);
                    MessageBox.Show(Dorrero.Resources.CommonAppResources.ACTUAOR_LOGIN_FAILED,
                                         AppResources.INSIGHT_II,
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPassword.Text = String.Empty;
                }
                catch (Exception ex)
                {
                    LogWriter.Write(ex);
                    MessageBox.Show(Dorrero.Resources.CommonAppResources.ACTUAOR_LOGIN_FAILED,
                                         AppResources.INSIGHT_II,
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPassword.Text = String.Empty;
                }
            }
            else
            {
                MessageBox.Show(Dorrero.Resources.CommonAppResources.PASSWORD_EMPTY,
                                         AppResources.INSIGHT_II,
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// btnCancel also has DialogResult.Cancel and is the form's CancelButton, so pressing
        /// Escape cancels the dialog as well.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ActuatorLoginFormNew_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every layout pass, bringing the dialog to the foreground each time its
            // layout is recomputed.
            this.Activate();
        }

        private void TextPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Repeats BtnLogin_Click's empty-password check, then runs the same handler through
            // PerformClick.
            if (e.KeyCode == Keys.Return)
            {
                if (String.IsNullOrEmpty(txtPassword.Text.Trim()))
                {
                    MessageBox.Show(Dorrero.Resources.CommonAppResources.PASSWORD_EMPTY, AppResources.INSIGHT_II,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                btnLogin.PerformClick();
            }
        }

        private void ComboLoginLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the password whenever the level changes, so a password typed for one level is
            // never submitted with another.
            this.txtPassword.Text = String.Empty;
        }

        /// <summary>
        /// Reads the current history, which decrypts the file and re-encrypts it, then updates or
        /// adds the entry for this serial. It rewrites the whole file as plaintext and encrypts it
        /// again. An existing serial only gets its level replaced; nothing is evicted. A new serial
        /// at the MaxHistoryDevice cap first evicts the first entry. Example: with a cap of 3 and
        /// entries A, B, C, logging into D writes B, C, D.
        /// </summary>
        private void UpdateSerialNumberAndLastLoginAccessLevel
            (String serialNumber, LoginLevel lastLoginLevel)
        {
            Dictionary<String, String> loginHistory = null;
            
            string userDataDirectory = GlobalConstants.GetFileCreationDirectory("UserData");
            string btDeviceLoginHistoryFilePath 
                = userDataDirectory + System.IO.Path.DirectorySeparatorChar 
                + "BTDeviceLogin.bin";

            //Read and decrypt file to dictionary.
            loginHistory = ReadBTDeviceLoginHistoryFile();

            StringBuilder loginHistoryText = new StringBuilder();

            if (loginHistory == null)
            {
                loginHistory = new Dictionary<String, String>();
            }

            if (loginHistory.ContainsKey(serialNumber))
            {
                // Stores the enum name, such as "Product_Engineer", which the serial-number
                // constructor maps back to the localized text.
                loginHistory[serialNumber] = lastLoginLevel.ToString();
            }
            else
            {
                if (loginHistory.Count >= GlobalConstants.MaxHistoryDevice)
                {
                    //remove the first entry
                    loginHistory.Remove(loginHistory.First().Key);
                    // A copy, so that the new entry does not take the freed first place.
                    loginHistory = new Dictionary<String, String>(loginHistory);

                    //Add new entry to the last.
                    loginHistory.Add(serialNumber, lastLoginLevel.ToString());
                    
                }
                else
                {
                    loginHistory.Add(serialNumber, lastLoginLevel.ToString());
                }
            }

            //Write to file.
            foreach (KeyValuePair<string, string> pair in loginHistory)
            {
                //writing dictionary elements to string builder.
                loginHistoryText.AppendLine(string.Format("{0},{1}", pair.Key, pair.Value));
            }

            if (File.Exists(btDeviceLoginHistoryFilePath))
            {
                File.Delete(btDeviceLoginHistoryFilePath);
            }
            // The plaintext is written first and then encrypted in place. A serial containing a
            // comma is written unchanged, but on reading it splits into more than two columns and
            // the line is skipped.
            File.WriteAllText(btDeviceLoginHistoryFilePath, loginHistoryText.ToString());

            //Encrypt the file.
            EncryptFile(btDeviceLoginHistoryFilePath);

        }

        /// <summary>
        /// Derives a Rijndael key and IV from _encryptionKey and the salt through
        /// Rfc2898DeriveBytes (PBKDF2). It reads the whole file into memory, then overwrites the
        /// same path with the ciphertext.
        /// </summary>
        private void EncryptFile(String filePath)
        {
                //"salt" must be at least 8 bytes
                byte[] salt = Encoding.ASCII.GetBytes("This is my sa1t");

                Rfc2898DeriveBytes rdb    = new Rfc2898DeriveBytes(_encryptionKey, salt);
                RijndaelManaged    rjndKey = new RijndaelManaged();
                // Key and IV are consecutive outputs of one derivation: with the default sizes,
                // 256/8 = 32 bytes of key, then 128/8 = 16 bytes of IV. DecryptFile repeats the
                // same requests in the same order, so both methods obtain identical values.
                rjndKey.Key = rdb.GetBytes(rjndKey.KeySize / 8);
                rjndKey.IV  = rdb.GetBytes(rjndKey.BlockSize / 8);

                byte[] readBuffer = null;
                using (FileStream readingStream = new FileStream(filePath,
                                            FileMode.Open, FileAccess.Read))
                {
                    readBuffer = new byte[readingStream.Length];

                    // Read file to byte code.
                    readingStream.Read(readBuffer, 0, (int)readingStream.Length);
                    readingStream.Close();
                }
                ICryptoTransform encryptor = rjndKey.CreateEncryptor();

                // FileMode.Create truncates the file, which is why the whole plaintext was
                // buffered and the reading stream closed beforehand.
                using (FileStream fsWrite = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    CryptoStream csWrite = new CryptoStream(fsWrite, encryptor, CryptoStreamMode.Write);
                    csWrite.Write(readBuffer, 0, readBuffer.Length);
                    // Closing the CryptoStream flushes the final padded block; without it the
                    // ciphertext would lack its last block.
                    csWrite.Close();
                    fsWrite.Close();
                }
        }

        /// <summary>
        /// Reverses EncryptFile and replaces the file's ciphertext with the decrypted text. A
        /// CryptographicException, such as a wrong key or bad padding, is wrapped in
        /// FileDecryptionFailedException, which ReadBTDeviceLoginHistoryFile catches. Any other
        /// exception is logged and rethrown to the caller.
        /// </summary>
        private void DecryptFile(String filePath)
        {
            try
            {
                //"salt" must be at least 8 bytes
                byte[] salt = Encoding.ASCII.GetBytes("This is my sa1t");

                Rfc2898DeriveBytes rdb = new Rfc2898DeriveBytes(_encryptionKey, salt);
                RijndaelManaged rjndKey = new RijndaelManaged();
                rjndKey.Key = rdb.GetBytes(rjndKey.KeySize / 8);
                rjndKey.IV = rdb.GetBytes(rjndKey.BlockSize / 8);

                ICryptoTransform decryptor = rjndKey.CreateDecryptor();

                // Open the file to descrypt. 
                byte[] contentBuffer = null;
                int contentLength = 0;
                using (FileStream readingStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    CryptoStream csRead = new CryptoStream(readingStream, decryptor, CryptoStreamMode.Read);
                    // The buffer is sized to the ciphertext length, which is never smaller than
                    // the plaintext because of padding. Only the bytes read are written back.
                    contentBuffer = new byte[readingStream.Length];
                    contentLength = csRead.Read(contentBuffer, 0, (int)readingStream.Length);
                    readingStream.Close();
                    csRead.Close();
                }

                // Create the file to save decrypted content
                // Delete file before create by using File.Delete method.
                UTF8Encoding enc = new UTF8Encoding();
                // The plaintext replaces the ciphertext at the same path, and File.WriteAllText
                // writes it as UTF-8. The file stays readable in plain form until EncryptFile runs
                // again.
                File.Delete(filePath);

                File.WriteAllText(filePath, enc.GetString(contentBuffer, 0, contentLength));
            }
            catch (CryptographicException cryptoEx)
            {

                LogWriter.Write(LogWriter.Level.Information, cryptoEx.Message);
                String errMsg = String.Format("{0} file can not be decrypted", filePath);
                throw new FileDecryptionFailedException(errMsg, cryptoEx);
            }
            catch (Exception ex)
            {
                LogWriter.Write(LogWriter.Level.Information, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns serial-to-level pairs, or an empty dictionary when the file does not exist or
        /// cannot be decrypted. The file is plaintext on disk only between DecryptFile and
        /// EncryptFile.
        /// </summary>
        private Dictionary<String, String> ReadBTDeviceLoginHistoryFile()
        {
            Dictionary<String, String> loginHistory = new Dictionary<String, String>();

            string userDataDirectory = GlobalConstants.GetFileCreationDirectory("UserData");
            string btDeviceLoginHistoryFilePath =
                userDataDirectory + System.IO.Path.DirectorySeparatorChar +
                "BTDeviceLogin.bin";
            if (System.IO.File.Exists(btDeviceLoginHistoryFilePath))
            {
                //Decrypt file. A history that cannot be decrypted counts as empty; the next login
                //writes it anew.
                try
                {
                    // Only decryption failures are absorbed here. Other exceptions rethrown by
                    // DecryptFile reach the caller, such as the serial-number constructor.
                    DecryptFile(btDeviceLoginHistoryFilePath);
                }
                catch (FileDecryptionFailedException ex)
                {
                    LogWriter.Write(ex);
                    return loginHistory;
                }

                //Read file.
                String[] loginHistoryLines = File.ReadAllLines(btDeviceLoginHistoryFilePath);

                //Put data from read file to a dictionary.
                foreach (String row in loginHistoryLines)
                {
                    String[] columns = row.Split(',');
                    // Example: "ABC,Operator" adds key ABC with value Operator. Lines that do not
                    // split into exactly two fields are skipped, and for a repeated serial the
                    // first line wins.
                    if (columns.Length == 2 && !loginHistory.ContainsKey(columns[0]))
                    {
                        loginHistory.Add(columns[0], columns[1]);
                    }
                }
                //Encrypt file for later uses.
                EncryptFile(btDeviceLoginHistoryFilePath);
            }
            return loginHistory;
        }
        #endregion

    }
}
