using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using Dorrero.InsightII.Interfaces;
using Dorrero.InsightII.Utilities;
using Rallara.Accent.Resources;
using Dorrero.InsightII.CommunicationManager;
using System.Resources;


namespace Dorrero.InsightII.PresentationLayer.InsightIIApp.SplashScreen
{
    /// <summary>
    /// This class is used for displaying the splashscreen to the user
    /// </summary>
    public partial class SplashForm : Form
    {
        #region Data
        /// <summary>
        /// Data members.
        /// </summary>
        private const double _opacityDecrement = 0.08;
        /// <summary>
        /// At 50 ms per tick, fading in by 0.05 takes about 20 ticks (roughly one second). Fading
        /// out by 0.08 takes about 13 ticks.
        /// </summary>
        private const double _opacityIncrement = 0.05;
        private const int _timerInterval = 50;

        private System.Windows.Forms.Timer _splashTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _tickerUpdateTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer _windowStateCheckTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// These static fields are shared by every SplashForm instance, so one splash's fade mode,
        /// fade setting, background image and transparency key apply to all of them.
        /// </summary>
        private static bool _fadeMode;
        private static bool _fadeInOut;
        private static Image _backgroundImage;
        /// <summary>
        /// The ticker starts with one dash.
        /// </summary>
        private int _counterTicks = 1;
        private static Thread _splashScreenThread;
        private string _tickString = string.Empty;
        private static Color _transparentKey;
        #endregion Data

        #region Constructors
        /// <summary>
        /// Constructor that attaches events.
        /// </summary>
        public SplashForm()
        {
            InitializeComponent();

            this.lblCopyright.Text = AssemblyCopyright;
            _windowStateCheckTimer.Interval = 100;
            _windowStateCheckTimer.Tick += new EventHandler(WindowStateCheckTimer_Tick);

            this._splashTimer.Tick += new System.EventHandler(this.SplashTimer_Tick);
            this._tickerUpdateTimer.Tick += new EventHandler(Ticker_Tick);
            this.Load += new EventHandler(this.SplashForm_Load);
            this.Disposed += new EventHandler(this.SplashForm_Disposed);
        }

        void SplashForm_Disposed(object sender, EventArgs e)
        {
            
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// This method returns the copyrights mentioned for the product.
        /// </summary>
        /// <returns>Copyright information</returns>
        private string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(
                typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        #endregion Properties

        #region Instance Methods
        #region Private Instance Methods
        /// <summary>
        /// This method is used to continuously check splashscreen is in top most window.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void WindowStateCheckTimer_Tick(object sender, EventArgs e)
        {
            // Runs every 100 ms to reassert the window's z-order, as described above.
            NativeMethods.SetWindowPos(Handle, -1, 0, 0, 0, 0, 0x0001 | 0x0002);
        }

        /// <summary>
        /// This method initializes the timer that are used for splashscreen appearance.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void SplashForm_Load(object sender, EventArgs e)
        {
            // Show the form in the desired transparency mode.
            if (SetFade)
            {
                // We're in fade in mode by default.
                SplashForm._fadeMode = true;
                // The fade timer starts only when SetFade is true at load time. Otherwise the form
                // stays at the opacity the SetFade setter left it at.
                this._splashTimer.Interval = SplashForm._timerInterval;
                this._splashTimer.Start();
            }
            // update the ticker text periodically
            this._tickerUpdateTimer.Interval = 800;
            this._tickerUpdateTimer.Start();
            this._windowStateCheckTimer.Start();
        }

        /// <summary>
        /// This method is called by clients to signal to close splash screen.
        /// If the control needs to be invoked then a delegate is called else
        /// the splash screen is closed.
        /// </summary>
        public void CloseSplashScreen()
        {
            // Make the form close in the desired transparency mode.
            if (this.InvokeRequired)
            {   
                // When called from another thread, the call is marshalled to the form's own
                // thread, which stops the ticker and z-order timers and hides the splash.
                this.Invoke(new CloseSplash(CloseSplashScreen));
            }
            else
            {
                this._windowStateCheckTimer.Stop();
                this._tickerUpdateTimer.Stop();
                HideSplash();

            }
          
        }
        #endregion Private Instance Methods

        #region Public Instance Methods
        #region Public Properties
        /// <summary>
        /// @CMethod:SplashForm Properties:SetBackgroundImage @CCategory:Splash With Invoke @CDesc:To Set the background of the Splash using you own Image
        /// </summary>
        /// <example><code>
        /// SplashForm.SetBackground = Image;
        /// </code></example>
        public Image SetBackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                // Determine the background image and display accordingly.
                _backgroundImage = value;
                // A null value leaves the current background image and size unchanged.
                if (null != value)
                {
                    this.BackgroundImage = _backgroundImage;
                    // Sizes the form's client area to fit the image.
                    this.ClientSize = this.BackgroundImage.Size;
                }
            }
        }

        /// <summary>
        /// Gets or sets the transparency key colour.
        /// </summary>
        public Color SetTransparentKey
        {
            get
            {
                return _transparentKey;
            }
            set
            {
                _transparentKey = value;
            }
        }

        /// <summary>
        /// @CMethod:SplashForm Properties:SetFade @CCategory:Splash @CDesc:To Fade the Splash
        /// </summary>
        /// <example><code>
        /// SplashForm.SetFade = true;
        /// </code></example>
        public bool SetFade
        {
            get { return _fadeInOut; }
            set
            {
                // Determine the desired fade in/out mode.
                _fadeInOut = value;
                // Start depending on the desired mode.
                if (!value)
                {
                    base.Opacity = 1D;
                }
                else
                {
                    base.Opacity = 0D;
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This method is used to show status on splash screen.
        /// If the control that needs to be updated supports Invoke then 
        /// the a delegate is called to update the text on Splash
        /// </summary>
        /// <param name="text"></param>
        public void UpdateTicker(string text)
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so a caller on another thread waits until the label has
                // been updated.
                this.Invoke(new MethodInvoker(delegate() { UpdateTicker(text); }));
                return;            
            }
            this.lblTicker.Text = text;
        }

        /// <summary>
        /// This method is used to show the splash screen from an external program.
        /// </summary>
        public void ShowSplashScreen()
        {
            // The form runs its own modal loop on a background thread. That thread does not keep
            // the process alive, and the form's timers tick on it. Other threads should reach the
            // form only through the Invoke-marshalling methods.
            _splashScreenThread = new Thread(new ThreadStart(ShowForm));
            _splashScreenThread.IsBackground = true;
            _splashScreenThread.Name = "SplashScreenThread";
            _splashScreenThread.Start();
        }
        #endregion Public Methods
        #endregion Public Instance Methods
        #endregion Instance Methods

        #region Event Handlers
        /// <summary>
        /// This method is used to display splash screen ticker text like -, --, ---
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void Ticker_Tick(object sender, EventArgs e)
        {
            // Each tick shows as many dashes as the counter: 1, 2, 3 … 9 dashes over nine ticks.
            // When the counter reaches 10, one empty tick follows and the cycle restarts.
            if (this._counterTicks >= 10)
            {
                this._counterTicks = 0;
            }

            this._tickString = string.Empty;
            for (int i = 0; i < this._counterTicks; i++)
            {
                this._tickString += "-";
            }

            this._counterTicks++;
            this.UpdateTicker(this._tickString);
        }

        /// <summary>
        /// This method increments or decrements splash screen opacity and closes the splash window when faded out.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void SplashTimer_Tick(object sender, EventArgs e)
        {
            // Check which mode we're in and take action acordingly.
            if (SplashForm._fadeMode)
            {
                // We're in fade in mode so check if the form is not yet fully opaque.
                // If not continue to fade us.
                if (this.Opacity < 1)
                {
                    // Form.Opacity clamps values to the range 0 to 1, so overshooting on the last
                    // step is harmless.
                    this.Opacity += _opacityIncrement;
                }
                else
                {
                    this._splashTimer.Stop();
                }
            }
            else
            {
                // We're in fade out mode so check if the form is not yet fully transparent.
                // If not continue to fade us.
                if (this.Opacity > 0)
                {
                    this.Opacity -= _opacityDecrement;
                }
                else
                {
                    // Disposal happens one tick after the last decrement, on the tick that finds
                    // opacity already at 0.
                    this.Dispose();
                }
            }
        }
        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// This method displays the splash window 
        /// </summary>
        private void ShowForm()
        {
            this.ShowDialog();
        }

        private delegate void CloseSplash();

        /// <summary>
        /// This method changes the mode and fades out the splash screen.
        /// </summary>
        private void HideSplash()
        {
            // Make us fade out if that's the desired mode by changing the private member value.
            if (this.SetFade)
            {
                // Reuses the same timer with the interval set in Load. Fading out starts from the
                // current opacity, so closing during fade-in fades from that point.
                SplashForm._fadeMode = false;
                this._splashTimer.Start();
            }
            else
            {
                this.Dispose();
            }
        }

        #endregion

        private void SplashForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes are cancelled. The form is ended by Dispose, either from
            // HideSplash or from the fade timer.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private delegate void UpdateLabel();
    }
}
