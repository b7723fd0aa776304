/*
 * Drives ActuatorLoginFormNew against an ActuatorStandIn that holds one password per level. It
 * checks the offered levels, the password checks and the per-serial file that remembers the last
 * level used. Before each test the constructor deletes that file and puts the current user at the
 * expert level. Dispose disposes every form shown and deletes the file again. Login picks a level,
 * types a password and clicks the login button inside CloseDialogs, which returns one entry per
 * dialog it closed, so an empty list means the login raised no message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.PresentationLayer.InsightIIApp;
using Dorrero.InsightII.PresentationLayer.UIController;
using Dorrero.InsightII.Utilities;
using Stubs;
using Xunit;

namespace Tests
{
    public class LoginTests : IDisposable
    {
        private readonly string _history = Path.Combine(GlobalConstants.GetFileCreationDirectory("UserData"), "BTDeviceLogin.bin");
        private readonly List<Form> _forms = new List<Form>();

        public LoginTests()
        {
            File.Delete(_history);
            Dictionary<LoginLevel, string> passwords = new Dictionary<LoginLevel, string>();
            passwords[LoginLevel.Operator] = "op";
            passwords[LoginLevel.Product_Engineer] = "eng";
            passwords[LoginLevel.Dorrero_Expert] = "exp";
            UIControllerSingleton.Instance.ActuatorConnection = new ActuatorStandIn(passwords);
            GlobalConstants.CURRENT_USER_LOGIN_LEVEL = LoginLevel.Dorrero_Expert;
        }

        public void Dispose()
        {
            foreach (Form form in _forms)
            {
                form.Dispose();
            }
            File.Delete(_history);
        }

        /// <summary>
        /// Show raises the form's Load event before its controls are read, and keeping the form in
        /// the list lets Dispose free it.
        /// </summary>
        private ActuatorLoginFormNew Shown(ActuatorLoginFormNew form)
        {
            _forms.Add(form);
            form.Show();
            return form;
        }

        private static ComboBox Levels(ActuatorLoginFormNew form)
        {
            return WinForms.Get<ComboBox>(form, "cmbLoginLevels");
        }

        private static TextBox Password(ActuatorLoginFormNew form)
        {
            return WinForms.Get<TextBox>(form, "txtPassword");
        }

        private static string[] Items(ActuatorLoginFormNew form)
        {
            return Levels(form).Items.Cast<string>().ToArray();
        }

        private static List<string> Login(ActuatorLoginFormNew form, string level, string password)
        {
            Levels(form).SelectedItem = level;
            Password(form).Text = password;
            return WinForms.CloseDialogs(delegate { WinForms.Get<Button>(form, "btnLogin").PerformClick(); });
        }

        private static void Record(ActuatorLoginFormNew form, string serial, LoginLevel level)
        {
            // Writes a history entry directly through the private method, without a login.
            typeof(ActuatorLoginFormNew).GetMethod("UpdateSerialNumberAndLastLoginAccessLevel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { serial, level });
        }

        [Fact]
        public void LoginButton_LogsInAndRemembersTheLevelForTheSerial()
        {
            ActuatorLoginFormNew form = Shown(new ActuatorLoginFormNew("SN-1"));

            Assert.Empty(Login(form, "Engineer", "eng"));

            Assert.True(form.IsAuthenticated);
            Assert.Equal(LoginLevel.Product_Engineer, form.ChosenLoginLevel);
            Assert.Equal("eng", form.LastEnteredPassword);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The history is not stored as plain "serial,level" text.
            Assert.NotEqual("SN-1,Product_Engineer", File.ReadAllText(_history).Trim());
            // A new form for the same serial preselects the remembered Engineer, while an unknown
            // serial starts at Operator.
            Assert.Equal("Engineer", Levels(Shown(new ActuatorLoginFormNew("SN-1"))).SelectedItem);
            Assert.Equal("Operator", Levels(Shown(new ActuatorLoginFormNew("SN-2"))).SelectedItem);
        }

        [Fact]
        public void LevelList_HoldsTheLevelsUpToTheUsersWithOneEngineerEntry()
        {
            // An expert user is offered Operator and Engineer, with a single Engineer entry
            // covering both higher levels, while an Operator user sees only Operator. A form built
            // with a level offers just that level's entry.
            Assert.Equal(new[] { "Operator", "Engineer" }, Items(Shown(new ActuatorLoginFormNew("SN-1"))));
            GlobalConstants.CURRENT_USER_LOGIN_LEVEL = LoginLevel.Operator;
            Assert.Equal(new[] { "Operator" }, Items(Shown(new ActuatorLoginFormNew("SN-1"))));

            Assert.Equal(new[] { "Engineer" }, Items(Shown(new ActuatorLoginFormNew(LoginLevel.Dorrero_Expert))));
            ActuatorLoginFormNew operatorForm = Shown(new ActuatorLoginFormNew(LoginLevel.Operator));
            Assert.Equal(new[] { "Operator" }, Items(operatorForm));
            Assert.Empty(Login(operatorForm, "Operator", "op"));
            Assert.Equal(LoginLevel.Operator, operatorForm.ChosenLoginLevel);
        }

        [Fact]
        public void History_KeepsTheLastDevicesAndFallsBackToTheFirstLevel()
        {
            ActuatorLoginFormNew form = Shown(new ActuatorLoginFormNew("SN-0"));
            // Writes MaxHistoryDevice + 1 serials, starting with SN-0, which is one more than the
            // history keeps. SN-0 is therefore dropped and falls back to Operator, while SN-1 and
            // the last serial stay.
            for (int i = 0; i <= GlobalConstants.MaxHistoryDevice; i++)
            {
                Record(form, "SN-" + i, LoginLevel.Dorrero_Expert);
            }

            Assert.Equal("Operator", Levels(Shown(new ActuatorLoginFormNew("SN-0"))).SelectedItem);
            Assert.Equal("Engineer", Levels(Shown(new ActuatorLoginFormNew("SN-1"))).SelectedItem);
            Assert.Equal("Engineer", Levels(Shown(new ActuatorLoginFormNew("SN-" + GlobalConstants.MaxHistoryDevice))).SelectedItem);

            GlobalConstants.CURRENT_USER_LOGIN_LEVEL = LoginLevel.Operator;
            // An Operator user cannot take the remembered expert level, so the first item, at
            // index 0, is selected.
            Assert.Equal(0, Levels(Shown(new ActuatorLoginFormNew("SN-1"))).SelectedIndex);

            // A history left unencrypted opens as empty, and the next login writes it anew.
            File.WriteAllText(_history, "SN-1,Dorrero_Expert\r\n");
            GlobalConstants.CURRENT_USER_LOGIN_LEVEL = LoginLevel.Dorrero_Expert;
            form = Shown(new ActuatorLoginFormNew("SN-1"));
            Assert.Equal("Operator", Levels(form).SelectedItem);
            // A successful login rewrites the file, after which SN-1 reopens at Engineer.
            Assert.Empty(Login(form, "Engineer", "eng"));
            Assert.Equal("Engineer", Levels(Shown(new ActuatorLoginFormNew("SN-1"))).SelectedItem);
        }

        [Fact]
        public void FailedLogins_ShowAMessageAndKeepTheDialogOpen()
        {
            ActuatorLoginFormNew form = Shown(new ActuatorLoginFormNew("SN-1"));

            // A password of spaces raises a message and is left in the box. A wrong password for
            // the level also raises it but clears the box, and no history file is written.
            Assert.Equal(new[] { "Insight II" }, Login(form, "Engineer", "  "));
            Assert.Equal("  ", Password(form).Text);

            Assert.Equal(new[] { "Insight II" }, Login(form, "Engineer", "op"));
            Assert.Equal(string.Empty, Password(form).Text);
            Assert.False(form.IsAuthenticated);
            Assert.False(File.Exists(_history));
        }

        [Fact]
        public void Keys_EnterLogsInAndAnotherLevelClearsThePassword()
        {
            ActuatorLoginFormNew form = Shown(new ActuatorLoginFormNew("SN-1"));
            Password(form).Text = "secret";
            // Changing the level clears a password already typed.
            Levels(form).SelectedItem = "Engineer";
            Assert.Equal(string.Empty, Password(form).Text);

            Password(form).Text = "exp";
            Levels(form).SelectedItem = "Operator";
            Password(form).Text = "op";
            // Return in the password box logs in with the selected Operator level. The handler is
            // private, so it is called by reflection.
            typeof(ActuatorLoginFormNew).GetMethod("TextPassword_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Password(form), new KeyEventArgs(Keys.Return) });

            Assert.True(form.IsAuthenticated);
            Assert.Equal(LoginLevel.Operator, form.ChosenLoginLevel);
        }
    }
}
