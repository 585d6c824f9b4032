/*
 * Supplies a base dialog form that themes its controls, tracks unsaved edits, fades itself in when
 * loaded, paints a gradient strip along its top edge and wraps the message boxes its subclasses
 * show. The constructor builds the designer parts and gives the form its own message box. It then
 * makes sure one shared session object exists and fills per-form theme values through
 * SetInternalParameters, which branches on the static application type. A subclass later passes
 * itself to InitializeDlgFormatting to copy those values onto its controls. It uses
 * CheckForDirtyFlag and ResetDirtyFlag to read and clear IsDirty flags on the form and on controls
 * up to two Grouper levels deep. The logger, session objects, verification flags, bar colours and
 * fade switch are static, so a change made through any form reaches every form in the process.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

using EVVETIA.EPLEX.BLayer.EPLEXTools;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.GEN.Tools;

using System.Timers;
using System.Threading;

namespace EVVETIA.TalveVel
{
    /// <summary>
    /// Summary description for TalveVelMainAppBaseForm.
    /// </summary>
    public class TalveVelMainAppBaseForm : EVVETIA.GEN.PLayer.FormsUIComponents.SymelorBaseForm
    {
        #region  ***************** Class Constant **************
        /// <summary>
        /// AskForSaving uses this question when the type is QUESTION. It places the question on its
        /// own line below any text the caller passes, or shows it alone when the caller's text is
        /// empty.
        /// </summary>
        private const string m_sDoSaveQuestion = "Do you want to save before exit?";
        /// <summary>
        /// AskForSaving uses this question when the type is SAVE. It is combined with the caller's
        /// text in the same way as the QUESTION text above.
        /// </summary>
        private const string m_sQuitSaveQuestion = "Do you want to save the changes before closing?";
        /// <summary>
        /// These fixed texts belong to ShowSuccessMessage, ShowFatalErrorMessage and
        /// ShowFailedOperationMessage. Of the three, only the last lets the caller add words. The
        /// first two always show the same text, whatever happened.
        /// </summary>
        private const string SAVE_SUCCESS = "Changes successfully saved.";
        private const string FATAL_ERROR = "An error occurred.\r\nPlease consult the Event Viewer.";
        private const string OPERATION_FAILED = "Operation failed.\r\n";
        #endregion ************** Class Constant **************

        #region  ******************** Class Variable ***********
        /// <summary>
        /// Each new form starts with this set to true. This class only stores the value through
        /// DlgFirstLoad and never changes it by itself, so it becomes false only when something
        /// assigns the property.
        /// </summary>
        private bool m_bDlgFirstLoad = true;

        protected bool m_bNoFeedback = false;
        protected bool m_bTicketExpiryTimeout = false;
        /// <summary>
        /// This is one timer shared by every form, with a 5000 ms interval. It is a
        /// System.Timers.Timer, so its Elapsed handlers run on a thread-pool thread rather than the
        /// UI thread. Any handler that touches controls must marshal back to the UI thread first.
        /// </summary>
        protected static System.Timers.Timer HeartbeatTimer = new System.Timers.Timer(5000);

        /// <summary>
        /// This is a per-form flag exposed as DialogEditMode. Unlike the static flags further down,
        /// each form has its own copy, so setting edit mode on one dialog leaves every other dialog
        /// unchanged.
        /// </summary>
        private bool m_bEditDlgMode = false;
        /// <summary>
        /// This is the form-level dirty flag behind IsDirty. CheckForDirtyFlag treats a true value
        /// as a shortcut that skips the control scan entirely. The constructor and ResetDirtyFlag
        /// set it back to false, so a form can mark itself changed even when none of its tracked
        /// controls has.
        /// </summary>
        private bool m_bIsDirty = false;
        /// <summary>
        /// The flag is static, so every form shares one value. Setting DebugMode on any instance
        /// changes what every other form reads, including forms that are already open.
        /// </summary>
        private static bool m_bDebugMode = false;
        /// <summary>
        /// These card and verification flags are static and shared across the whole process, so the
        /// last write from any form wins. Both the instance properties and the Set methods write
        /// the same fields. All of them start false except m_bUseCHUIDFASCN, which starts true.
        /// </summary>
        private static bool m_bBypassPIVCertVerification = false;
        private static bool m_bBypassCHUIDSignedCertVerification = false;
        private static bool m_bBypassCACCertVerification = false;
        private static bool m_bBypassPINVerification = false;
        private static bool m_bPurgeCard = false;
        private static bool m_bUseCHUIDFASCN = true;
        /// <summary>
        /// The application type defaults to CARDOP. SetInternalParameters reads this value inside
        /// every constructor, so a change only affects forms built after the change.
        /// </summary>
        private static EPlexApplicationTypes m_eAppType = EPlexApplicationTypes.CARDOP;
        /// <summary>
        /// This flag is static like those above, and it is read and written only through
        /// bAllowMultipleDelete.
        /// </summary>
        private static bool m_bAllowMultipleDelete = false;

        /// <summary>
        /// This result is kept apart from Form.DialogResult, so storing a value here does not close
        /// a modal dialog. It starts at the enum default, which is DialogResult.None.
        /// </summary>
        private System.Windows.Forms.DialogResult m_KDialogResult;
        /// <summary>
        /// This flag is static, so turning the fade off from one form disables it for every form
        /// loaded afterwards.
        /// </summary>
        private static bool bSetFadeInOutEffect = true;
        /// <summary>
        /// The constructor gives each form its own box, and every Show and Ask helper reaches it
        /// through KMessageBox. AskQuestion disposes the box and stores a replacement, so code
        /// should read KMessageBox each time rather than keep an earlier reference.
        /// </summary>
        private ACSNetEPlexMessageBox m_BaseMessageBox = null;
        /// <summary>
        /// The logger is public and static, so a single logger serves every form. The OnPaint error
        /// path and the invalid-type branch of SetInternalParameters both call it through LogEvent
        /// without first checking for null.
        /// </summary>
        public static EVVETIA.GEN.Tools.LogMessages m_EventLogger = null;

        #region  ***** top bar/menu bar backcolor ******
        /// <summary>
        /// These are the start and end colours of the top gradient strip, and they are the only bar
        /// colours that OnPaint reads. For CARDOP and ACCESS, SetInternalParameters writes these
        /// same two values back on every construction.
        /// </summary>
        private static Color TopBarFromColor = Color.FromArgb(160, 199, 236);
        private static Color TopBarToColor = Color.FromArgb(219, 240, 255);
        #endregion

        /// <summary>
        /// This is a per-form switch read by OnPaint: while it is true, every paint resets the back
        /// colour and draws the strip. InitializeDlgFormatting sets it to true on the form that
        /// calls that method.
        /// </summary>
        private bool bUseGradientDlgBackColor = true;
        /// <summary>
        /// These brushes are static and shared by all forms. OnPaint disposes brush1 and replaces
        /// it on every paint, so no form may keep a reference to it across paints.
        /// </summary>
        private static LinearGradientBrush brush0 = null;
        private static LinearGradientBrush brush1 = null;

        #region  ***** middle bar backcolor ******
        /// <summary>
        /// The SetMiddleBar setters write these colours, and SetInternalParameters resets them. No
        /// drawing code in this class reads them.
        /// </summary>
        private static Color MiddleBarFromColor = Color.FromArgb(160, 199, 236);
        private static Color MiddleBarToColor = Color.FromArgb(219, 240, 255);
        #endregion

        #region  ***** bottom bar backcolor ****
        /// <summary>
        /// The bottom pair follows the same rule as the middle pair: the setters below write it and
        /// the CARDOP and ACCESS branches reset it to the shown values.
        /// </summary>
        private static Color BottomBarFromColor = Color.FromArgb(160, 199, 236);
        private static Color BottomBarToColor = Color.FromArgb(219, 240, 255);
        #endregion

        /// <summary>
        /// This is a per-form host string behind HostConn. It starts as null, and nothing in this
        /// class fills it.
        /// </summary>
        private string m_sConnHost = null;
        /// <summary>
        /// The session info is static. The constructor only creates a new instance when none exists
        /// yet, so every form sees the same session object.
        /// </summary>
        private static CSessionAuthenticationInfo m_SessionAuthenticationInfo = null;

        // Moblile app related
        private static CSessionAuthenticationInfo m_MobileSessionAuthenticationInfo = null;

        #region  ***** fap theme settings ******
        /// <summary>
        /// These are per-form theme values. SetInternalParameters assigns them during construction,
        /// and InitializeDlgFormatting copies them onto the form and its controls at the moment it
        /// is called. A value changed after that call has no visible effect until
        /// InitializeDlgFormatting runs again.
        /// </summary>
        private System.Drawing.Size ZeroSize;
        private System.Windows.Forms.FormBorderStyle FrmBorderStyle;
        private System.Windows.Forms.FormStartPosition FrmStartPos;
        private System.Drawing.Color FrmBackColor;
        private System.Drawing.Color FrmForeColor;
        private System.Drawing.Font FrmFont;
        private System.Drawing.Color TitleLabelBackColor;
        private System.Drawing.Color TitleLabelForeColor;
        private System.Drawing.Font TitleLabelFont;
        private System.Drawing.Color ShowDescriptionLabelBackColor;
        private System.Drawing.Color ShowDescriptionLabelForeColor;
        private System.Drawing.Font ShowDescriptionLabelFont;
        private System.Drawing.Color InfoLabelApplicationNameBackColor;
        private System.Drawing.Color InfoLabelApplicationNameForeColor;
        private System.Drawing.Font InfoLabelApplicationNameFont;
        private System.Drawing.Color InfoLabelCopyrightBackColor;
        private System.Drawing.Color InfoLabelCopyrightForeColor;
        private System.Drawing.Font InfoLabelCopyrightFont;
        private System.Drawing.Color GrouperBackgroundColor;
        private System.Drawing.Color GrouperBackgroundGradientColor;
        /// <summary>
        /// The gradient mode and the colours above and below it are applied to every Grouper that
        /// InitializeDlgFormatting reaches, at each of the levels it walks.
        /// </summary>
        private EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode GrouperBackgroundGradientMode;
        private System.Drawing.Color GrouperBorderColor;
        private float GrouperBorderThickness;
        private System.Drawing.Color GrouperCustomGroupBoxColor;
        private int GrouperRoundCorner;
        private System.Drawing.Color GrouperShadowColor;
        private int GrouperShadowThickness;
        private System.Drawing.Color CheckBoxBackColor;
        private System.Drawing.Color CheckBoxForeColor;
        private System.Drawing.Font CheckBoxFont;
        private System.Drawing.Color RadioBackColor;
        private System.Drawing.Color RadioForeColor;
        private System.Drawing.Font RadioFont;
        private System.Drawing.Color NoteLabelBackColor;
        private System.Drawing.Color NoteLabelForeColor;
        private System.Drawing.Font NoteLabelFont;
        private System.Drawing.Color StandardLabelBackColor;
        private System.Drawing.Color StandardLabelForeColor;
        private System.Drawing.Font StandardLabelFont;
        private System.Drawing.Color SmallLabelBackColor;
        private System.Drawing.Color SmallLabelForeColor;
        private System.Drawing.Font SmallLabelFont;
        /// <summary>
        /// This is the only public theme value. SetInternalParameters assigns it only for CARDOP
        /// and ACCESS. For any other application type it keeps the struct default, Color.Empty.
        /// </summary>
        public System.Drawing.Color MainToolBarBackColor;
        /// <summary>
        /// The info and larger-info values are assigned only in the CARDOP and ACCESS branches.
        /// Under any other type they keep Color.Empty and a null Font when InitializeDlgFormatting
        /// copies them onto labels whose names start with labelInfo or labelLargerInfo.
        /// </summary>
        private System.Drawing.Color InfoLabelBackColor;
        private System.Drawing.Color InfoLabelForeColor;
        private System.Drawing.Font InfoLabelFont;
        private System.Drawing.Color InfoLabelLargerBackColor;
        private System.Drawing.Color InfoLabelLargerForeColor;
        private System.Drawing.Font InfoLabelLargerFont;
        private System.Drawing.Color BoldLabelBackColor;
        private System.Drawing.Color BoldLabelForeColor;
        private System.Drawing.Font BoldLabelFont;
        private System.Drawing.Color TextBoxBackColor;
        private System.Drawing.Color TextBoxForeColor;
        private System.Drawing.Font TextBoxFont;
        /// <summary>
        /// Buttons receive only this back colour. They get no fore colour or font of their own, so
        /// their font comes from the form's font, which InitializeDlgFormatting sets.
        /// </summary>
        private System.Drawing.Color ButtonBackColor;
        #endregion
        #endregion  ******************** Class Variable ***********

        #region  ************** Getter Setter **********************
        /// <summary>
        /// The backing field m_sApplicationName comes from the base form and not from this class,
        /// so the value is stored wherever the base form keeps it.
        /// </summary>
        public string ApplicationName
        {
            set
            {
                m_sApplicationName = value;
            }
            get
            {
                return m_sApplicationName;
            }
        }

        public bool DlgFirstLoad
        {
            get
            {
                return m_bDlgFirstLoad;
            }
            set
            {
                m_bDlgFirstLoad = value;
            }
        }

        public bool DialogEditMode
        {
            get
            {
                return m_bEditDlgMode;
            }
            set
            {
                m_bEditDlgMode = value;
            }
        }

        public bool IsDirty
        {
            get
            {
                return m_bIsDirty;
            }
            set
            {
                m_bIsDirty = value;
            }
        }

        /// <summary>
        /// This is an instance property over a static field. A value set through one form is the
        /// value every other form reads.
        /// </summary>
        public bool DebugMode
        {
            get
            {
                return m_bDebugMode;
            }
            set
            {
                m_bDebugMode = value;
            }
        }

        /// <summary>
        /// Assigning LogEvent on any one form installs the logger for all forms. Assigning null
        /// removes it for all forms, which leaves the unchecked logging calls in OnPaint and
        /// SetInternalParameters with nothing to call.
        /// </summary>
        public LogMessages LogEvent
        {
            set
            {
                m_EventLogger = value;
            }
            get
            {
                return m_EventLogger;
            }
        }

        /// <summary>
        /// Setting this property replaces the box that every Show and Ask helper on this form uses.
        /// Those helpers call Show on it directly, so with null stored here they throw a
        /// NullReferenceException.
        /// </summary>
        public ACSNetEPlexMessageBox KMessageBox
        {
            set
            {
                m_BaseMessageBox = value;
            }
            get
            {
                return m_BaseMessageBox;
            }
        }

        /// <summary>
        /// The backing store is static. If it is set to null, the next constructed form finds null
        /// and creates a fresh session object, which every form then shares.
        /// </summary>
        public CSessionAuthenticationInfo SessionAuthenticationInfo
        {
            set
            {
                m_SessionAuthenticationInfo = value;
            }
            get
            {
                return m_SessionAuthenticationInfo;
            }
        }

        /// <summary>
        /// This session is also static. Unlike SessionAuthenticationInfo, the constructor never
        /// creates it, so it stays null until something assigns it.
        /// </summary>
        public CSessionAuthenticationInfo MobileSessionAuthenticationInfo
        {
            set
            {
                m_MobileSessionAuthenticationInfo = value;
            }
            get
            {
                return m_MobileSessionAuthenticationInfo;
            }
        }

        public string HostConn
        {
            set
            {
                m_sConnHost = value;
            }
            get
            {
                return m_sConnHost;
            }
        }

        /// <summary>
        /// The same static flag is also written by SetBypassPIVCertVerification. Either path
        /// changes the value for every form.
        /// </summary>
        public bool bBypassPIVCertVerification
        {
            set
            {
                m_bBypassPIVCertVerification = value;
            }
            get
            {
                return m_bBypassPIVCertVerification;
            }
        }

        public bool bBypassCHUIDSignedCertVerification
        {
            set
            {
                m_bBypassCHUIDSignedCertVerification = value;
            }
            get
            {
                return m_bBypassCHUIDSignedCertVerification;
            }
        }

        public bool bBypassCACCertVerification
        {
            set
            {
                m_bBypassCACCertVerification = value;
            }
            get
            {
                return m_bBypassCACCertVerification;
            }
        }

        /// <summary>
        /// This flag has no matching Set method, so within this class the property is the only way
        /// to change it.
        /// </summary>
        public bool bBypassPINVerification
        {
            set
            {
                m_bBypassPINVerification = value;
            }
            get
            {
                return m_bBypassPINVerification;
            }
        }

        public bool bPurgeCard
        {
            set
            {
                m_bPurgeCard = value;
            }
            get
            {
                return m_bPurgeCard;
            }
        }

        /// <summary>
        /// This is the only flag in this group whose default is true. Assigning false changes the
        /// value for every form.
        /// </summary>
        public bool bUseCHUIDFASCN
        {
            set
            {
                m_bUseCHUIDFASCN = value;
            }
            get
            {
                return m_bUseCHUIDFASCN;
            }
        }

        /// <summary>
        /// SetInternalParameters reads this value. A value other than CARDOP or ACCESS makes the
        /// next construction log an error and leave the info, toolbar and Grouper background values
        /// unset.
        /// </summary>
        public EPlexApplicationTypes eAppType
        {
            set
            {
                m_eAppType = value;
            }
            get
            {
                return m_eAppType;
            }
        }

        public bool bAllowMultipleDelete
        {
            set
            {
                m_bAllowMultipleDelete = value;
            }
            get
            {
                return m_bAllowMultipleDelete;
            }
        }

        /// <summary>
        /// The value is stored per form and does not touch Form.DialogResult.
        /// </summary>
        public DialogResult KDialogResult
        {
            set
            {
                m_KDialogResult = value;
            }
            get
            {
                return m_KDialogResult;
            }
        }

        private EPlexOperationsStatus m_OperationStatus;
        public EPlexOperationsStatus OperationStatus
        {
            set
            {
                m_OperationStatus = value;
            }
            get
            {
                return m_OperationStatus;
            }
        }

        /// <summary>
        /// This stays null until RecreateBalloonHelp runs for the first time. After that, each
        /// disposal of the current balloon creates a configured replacement through the Disposed
        /// subscription.
        /// </summary>
        private EVVETIA.GEN.PLayer.FormsUIComponents.BalloonHelp m_balloonHelp = null;
        public EVVETIA.GEN.PLayer.FormsUIComponents.BalloonHelp BalloonHelp
        {
            set
            {
                m_balloonHelp = value;
            }
            get
            {
                return m_balloonHelp;
            }
        }

        /// <summary>
        /// This is a protected per-form flag kept separate from IsDirty. CheckForDirtyFlag and
        /// ResetDirtyFlag neither read it nor clear it, so a subclass that uses it must manage it
        /// on its own.
        /// </summary>
        private bool m_DataChanged = false;
        protected bool DataChanged
        {
            set
            {
                m_DataChanged = value;
            }
            get
            {
                return m_DataChanged;
            }
        }
        #endregion ************** Getter Setter **********************

        #region ***************** Class Constructor ********************
        /// <summary>
        /// The steps run in a fixed order. InitializeComponent comes first so the designer's
        /// defaults are set. The message box is created next, because later steps report errors
        /// through KMessageBox. SetInternalParameters then fills the theme values that
        /// InitializeDlgFormatting reads.
        /// </summary>
        public TalveVelMainAppBaseForm()
        {
            InitializeComponent();

            // m_BaseMessageBox is an instance field that starts as null, so this check is always
            // true here and every form gets its own message box.
            if (m_BaseMessageBox == null)
            {
                m_BaseMessageBox = new ACSNetEPlexMessageBox();
            }

            // Because the session object is static, only the first form ever constructed creates
            // it. Later forms reuse whatever instance is already stored, including one assigned
            // from outside.
            if (SessionAuthenticationInfo == null)
            {
                SessionAuthenticationInfo = new EVVETIA.EPLEX.BLayer.EPLEXTools.CSessionAuthenticationInfo();
            }
            // This call reads the static application type. If that type is neither CARDOP nor
            // ACCESS, the method logs through LogEvent, so the logger must already be assigned
            // before such a form is constructed.
            SetInternalParameters();
            // The form starts out clean, so a later CheckForDirtyFlag only reports edits made
            // after construction.
            IsDirty = false;
        }
        #endregion ***************** Class Constructor ********************

        #region  ********* Fade-In Fade-Out v2 **********
        /// <summary>
        /// This flag selects which direction Animate moves the opacity: true means fading in, false
        /// means fading out and then closing.
        /// </summary>
        private bool m_bShowing = true;

        /// <summary>
        ///  Let's do this in code here because the Designer will turn all animation off when you save.
        /// </summary>
        private void TransDialog_Load(Object sender, EventArgs e)
        {
            // When the fade effect is off, the form keeps the opacity it was given by the
            // designer, and the timer is never started.
            if (!bSetFadeInOutEffect)
            {
                return;
            }

            // start at zero, get big first
            this.Opacity = 0;

            // We are initially showing
            m_bShowing = true;

            // Set the clock off on its tick.
            m_clock.Start();
        }

        /// <summary>
        /// Show or hide the form one step closer to the visibility target.
        /// </summary>
        private void Animate(Object sender, EventArgs e)
        {
            // The branch is chosen again on every tick from m_bShowing. The timer stops as soon as
            // the fade-in reaches full opacity. A fade-out therefore needs m_bShowing set to false
            // and m_clock started again. Setting the flag alone does nothing, because no further
            // ticks arrive.
            if (m_bShowing)
            {
                // We are in the Open Animation braches
                // Not full size yet
                if (this.Opacity < 1.0)
                {
                    // Each tick adds 0.1, so going from 0 to full opacity takes about 10 ticks.
                    // Form.Opacity clamps its value to the range 0 to 1, so the last step cannot
                    // overshoot above 1.
                    this.Opacity = this.Opacity + 0.1;
                }
                else
                {
                    // all done opening, we know this because we are showing and we are full size.
                    // stop the timer from raising more events
                    m_clock.Stop();
                }
            }
            else
            {
                // We are in the Close Animation branch. We know this because we are hiding this time
                // Not zero size yet
                if (this.Opacity > 0)
                {
                    // Each tick subtracts 0.075, so fading from 1.0 takes about 14 ticks (1.0 /
                    // 0.075 is about 13.3, rounded up). Because Opacity clamps at 0, the next tick
                    // after reaching 0 takes the else branch.
                    this.Opacity = this.Opacity - 0.075;
                }
                else
                {
                    // The timer is stopped before Close, so no further tick can reach a closed or
                    // disposed form.
                    m_clock.Stop();
                    // Close raises the form's closing events first. If a FormClosing handler
                    // cancels the close, the form stays open at zero opacity with the timer
                    // already stopped, and nothing restores its visibility.
                    this.Close();

                    // Disposal happens only when m_bDisposeAtEnd is set. Otherwise the caller
                    // keeps ownership of the closed form.
                    if (m_bDisposeAtEnd)
                    {
                        // When a form is shown with ShowDialog, closing it hides the form without
                        // disposing it. This call is therefore the only place in the fade path
                        // where disposal happens.
                        this.Dispose();           // dispose if requested
                    }
                }
            }
        }
        #endregion  ********* Fade-In Fade-Out v2 **********

        #region  ******************* OnPaint **************
        /// <summary>
        /// This handler paints a horizontal gradient strip 25 pixels high across the full width of
        /// the form. Any error while painting is logged rather than thrown, so a paint failure does
        /// not break the dialog.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            // The Graphics object belongs to the paint event, so this handler uses it without
            // disposing it.
            Graphics g = e.Graphics;
            try
            {
                if (bUseGradientDlgBackColor)
                {
                    // The back colour is set to the same value as the gradient's "to" colour, so
                    // the area below the bar blends into the strip.
                    this.BackColor = Color.FromArgb(219, 240, 255);
                    // The previous brush is disposed before a new one is created, so that repaints
                    // do not leak GDI handles.
                    if (brush1 != null)
                    {
                        brush1.Dispose();
                    }

                    // The brush rectangle is rebuilt from the current width on every paint, so the
                    // bar follows the form when it is resized.
                    brush1 = new LinearGradientBrush(new Rectangle(0, 0, this.Size.Width, 25),
                        TopBarFromColor, TopBarToColor,
                            LinearGradientMode.Horizontal);

                    float[] positions = { 0.0f, 1.3f, 2.5f }; //bottom
                    float[] positions2 = { 0.0f, 1.3f, 1.0f }; //top
                    Blend blend = new Blend();
                    // The Factors array receives positions and the Positions array receives
                    // positions2, crossing the names of the two locals. Both arrays need the same
                    // length, which is 3 here.
                    blend.Factors = positions;
                    blend.Positions = positions2;
                    brush1.Blend = blend;

                    // The width comes from Size, which is the outer size of the form including its
                    // border. It is wider than the client area, so the part of the strip beyond
                    // the client edge is clipped. The height of 25 matches the brush rectangle, so
                    // the gradient spans exactly the filled strip.
                    g.FillRectangle(brush1, 0, 0, this.Size.Width, 25); //top bar
                }
            }
            catch (Exception err)
            {
                // A failure in the paint handler is logged and not rethrown. If LogEvent has not
                // been assigned, this logging call itself depends on the shared logger being set.
                LogEvent.LogError(err);
            }
        }

        /// <summary>
        /// These setters change the static colours for every form. SetInternalParameters overwrites
        /// the colours for CARDOP and ACCESS on each construction, so a value set here lasts only
        /// until the next form is created.
        /// </summary>
        public void SetTopBarFromColor(Color Val)
        {
            TopBarFromColor = Val;
        }
        public void SetTopBarToColor(Color Val)
        {
            TopBarToColor = Val;
        }
        public void SetMiddleBarFromColor(Color Val)
        {
            MiddleBarFromColor = Val;
        }

        public void SetMiddleBarToColor(Color Val)
        {
            MiddleBarToColor = Val;
        }

        public void SetBottomBarFromColor(Color Val)
        {
            BottomBarFromColor = Val;
        }

        public void SetBottomBarToColor(Color Val)
        {
            BottomBarToColor = Val;
        }

        /// <summary>
        /// This setter writes the static fade flag, so the change applies to every form that loads
        /// afterwards.
        /// </summary>
        public void SetFadeInOutEffect(bool bVal)
        {
            bSetFadeInOutEffect = bVal;
        }

        /// <summary>
        /// These three methods write the same static fields as the matching bBypass properties, so
        /// the methods and the properties can be used interchangeably.
        /// </summary>
        public void SetBypassPIVCertVerification(bool bVal)
        {
            m_bBypassPIVCertVerification = bVal;
        }

        public void SetBypassCHUIDSignedCertVerification(bool bVal)
        {
            m_bBypassCHUIDSignedCertVerification = bVal;
        }

        public void SetBypassCACCertVerification(bool bVal)
        {
            m_bBypassCACCertVerification = bVal;
        }
        #endregion  ******************* OnPaint **************

        /// <summary>
        /// Every new balloon subscribes this same method to its own Disposed event. That way a
        /// fresh, fully configured balloon replaces each one that is disposed.
        /// </summary>
        public void RecreateBalloonHelp(object sender, EventArgs e)
        {
            // sender and e are never read, so a direct call with null arguments creates the first
            // balloon. Each replacement subscribes this same method again, so the chain continues
            // for the life of the form.
            BalloonHelp = new EVVETIA.GEN.PLayer.FormsUIComponents.BalloonHelp();
            BalloonHelp.Disposed += new EventHandler(RecreateBalloonHelp);

            BalloonHelp.ShowCloseButton = true;
            BalloonHelp.Icon = SystemIcons.Information;
            BalloonHelp.CloseOnDeactivate = true;
            BalloonHelp.CloseOnMouseMove = false;
            BalloonHelp.CloseOnMouseClick = false;
            BalloonHelp.CloseOnKeyPress = false;
            BalloonHelp.EnableTimeout = true;
            // The timeout is 5000 ms.
            BalloonHelp.Timeout = 5000;
        }

        #region  ******************* Fap dialog ******************
        /// <summary>
        /// Use to comply the fap dialog appearance
        /// </summary>
        /// <param name="inForm"></param>
        protected void InitializeDlgFormatting(TalveVelMainAppBaseForm inForm)
        {
            // This sets the flag on the calling form, not on inForm, and OnPaint reads the flag of
            // the form being painted.
            bUseGradientDlgBackColor = true;

            // Get all controls from inForm
            //    - go through each control from inForm
            //         - identify controls that the user handles
            //         - handle controls that are attached to Panel
            //             - go through each control from Panel
            //             - identify controls that the user handles
            // 
            Control tempControl;
            Type t;
            // The index i must advance in step with the foreach loop, because each body indexes
            // inForm.Controls[i] instead of using c. Adding a continue that skips the i++ would
            // apply the styles to the wrong control.
            int i = 0;

            // Every step below sits inside one try block. An exception at any control stops the
            // styling there, so the controls after it keep their designer appearance while the
            // earlier ones are already themed.
            try
            {
                // Layout is suspended so that the many property changes cause a single layout
                // pass. If an exception is thrown, ResumeLayout is skipped by the catch block.
                inForm.SuspendLayout();

                // those in the Form
                inForm.BackColor = FrmBackColor;
                // Child controls that do not set a font of their own take the form's font. As a
                // result, buttons, combo boxes and any control type not matched below still change
                // font.
                inForm.Font = FrmFont;
                // FixedDialog, together with the hidden maximize and minimize boxes, leaves the
                // user no way to resize or minimise the dialog.
                inForm.FormBorderStyle = FrmBorderStyle;
                inForm.StartPosition = FrmStartPos;
                inForm.MaximizeBox = false;
                inForm.MinimizeBox = false;
                inForm.ShowIcon = false;
                // MaximumSize and MinimumSize are both set to 0x0, which in Windows Forms means no
                // size limit.
                inForm.MaximumSize = ZeroSize;
                inForm.MinimumSize = ZeroSize;
                inForm.ShowInTaskbar = false;

                // Only the form's direct children are visited here. Controls nested inside other
                // controls are reached only through the Grouper case.
                foreach (Control c in inForm.Controls)
                {
                    tempControl = c;
                    t = tempControl.GetType();

                    // Matching is done on the exact type name. A subclass of one of these controls
                    // has a different FullName, so it falls through and is not styled.
                    switch (t.FullName)
                    {
                        case "System.Windows.Forms.Label":
                            // The exact-name cases are tested before the prefix checks. For
                            // example, "labelInfoName" matches the labelInfo prefix and gets the
                            // info style, and "labelLargerInfo2" gets the larger-info style.
                            // "labelTitle2" matches neither an exact case nor any prefix, so it
                            // falls to the standard style.
                            switch (tempControl.Name)
                            {
                                case "labelTitle":
                                    inForm.Controls[i].BackColor = TitleLabelBackColor;
                                    inForm.Controls[i].ForeColor = TitleLabelForeColor;
                                    inForm.Controls[i].Font = TitleLabelFont;
                                    break;

                                case "labelNote":
                                    inForm.Controls[i].BackColor = NoteLabelBackColor;
                                    inForm.Controls[i].ForeColor = NoteLabelForeColor;
                                    inForm.Controls[i].Font = NoteLabelFont;
                                    break;

                                case "labelShowDescription":
                                    inForm.Controls[i].BackColor = ShowDescriptionLabelBackColor;
                                    inForm.Controls[i].ForeColor = ShowDescriptionLabelForeColor;
                                    inForm.Controls[i].Font = ShowDescriptionLabelFont;
                                    break;

                                default:
                                    // The prefixes are tested in this order, and the first match
                                    // wins. The prefixes shown here do not overlap, but a new
                                    // prefix that starts with an existing one would have to be
                                    // placed above it.
                                    if (tempControl.Name.StartsWith("labelApplicationName"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelApplicationNameBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelApplicationNameForeColor;
                                        inForm.Controls[i].Font = InfoLabelApplicationNameFont;
                                    }
                                    else if (tempControl.Name.StartsWith("labelCopyright"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelCopyrightBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelCopyrightForeColor;
                                        inForm.Controls[i].Font = InfoLabelCopyrightFont;
                                    }
                                    else if (tempControl.Name.StartsWith("labelInfo"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelForeColor;
                                        inForm.Controls[i].Font = InfoLabelFont;
                                    }
                                    else if (tempControl.Name.StartsWith("labelLargerInfo"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelLargerBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelLargerForeColor;
                                        inForm.Controls[i].Font = InfoLabelLargerFont;
                                    }
                                    else if (tempControl.Name.StartsWith("labelColor"))
                                    {
                                        inForm.Controls[i].BackColor = StandardLabelBackColor;
                                        inForm.Controls[i].ForeColor = StandardLabelForeColor;
                                        inForm.Controls[i].Font = StandardLabelFont;
                                    }
                                    else if (tempControl.Name.StartsWith("labelSmall"))
                                    {
                                        inForm.Controls[i].BackColor = SmallLabelBackColor;
                                        inForm.Controls[i].ForeColor = SmallLabelForeColor;
                                        inForm.Controls[i].Font = SmallLabelFont;
                                    }
                                    else if (tempControl.Name.StartsWith("labelBold"))
                                    {
                                        inForm.Controls[i].BackColor = BoldLabelBackColor;
                                        inForm.Controls[i].ForeColor = BoldLabelForeColor;
                                        inForm.Controls[i].Font = BoldLabelFont;
                                    }
                                    else // set default
                                    {
                                        inForm.Controls[i].BackColor = StandardLabelBackColor;
                                        inForm.Controls[i].ForeColor = StandardLabelForeColor;
                                        inForm.Controls[i].Font = StandardLabelFont;
                                    }
                                    break;
                            }
                            break;

                        case "System.Windows.Forms.Button":
                            // Setting DialogResult to None stops these buttons from closing a
                            // modal dialog by themselves, so each button's click handler decides
                            // when the dialog closes.
                            inForm.Controls[i].BackColor = ButtonBackColor;
                            ((Button)inForm.Controls[i]).DialogResult = DialogResult.None;
                            break;

                        // The match is on the exact FullName, so a plain TextBox, or any other
                        // type not listed, is left with its designer colours.
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                            inForm.Controls[i].BackColor = TextBoxBackColor;
                            inForm.Controls[i].ForeColor = TextBoxForeColor;
                            inForm.Controls[i].Font = TextBoxFont;
                            break;

                        // Combo boxes are given only the DropDownList style, which limits the user
                        // to the listed items and allows no typed text. No colours or font are
                        // assigned to them here.
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                            ((SymelorComboBox)inForm.Controls[i]).DropDownStyle = ComboBoxStyle.DropDownList;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                            inForm.Controls[i].BackColor = CheckBoxBackColor;
                            inForm.Controls[i].ForeColor = CheckBoxForeColor;
                            inForm.Controls[i].Font = CheckBoxFont;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                            inForm.Controls[i].BackColor = RadioBackColor;
                            inForm.Controls[i].ForeColor = RadioForeColor;
                            inForm.Controls[i].Font = RadioFont;
                            break;

                        // The Grouper's own background, border, corner and shadow values are set
                        // first, and then its children are styled with the same rules as the form
                        // level.
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                            {
                                Grouper m_ctrlTempGrouper = (Grouper)inForm.Controls[i];
                                m_ctrlTempGrouper.BackgroundColor = GrouperBackgroundColor;
                                m_ctrlTempGrouper.BackgroundGradientColor = GrouperBackgroundGradientColor;
                                m_ctrlTempGrouper.BackgroundGradientMode = GrouperBackgroundGradientMode;
                                m_ctrlTempGrouper.BorderColor = GrouperBorderColor;
                                m_ctrlTempGrouper.BorderThickness = GrouperBorderThickness;
                                m_ctrlTempGrouper.CustomGroupBoxColor = GrouperCustomGroupBoxColor;
                                m_ctrlTempGrouper.RoundCorners = GrouperRoundCorner;
                                m_ctrlTempGrouper.ShadowColor = GrouperShadowColor;
                                m_ctrlTempGrouper.ShadowThickness = GrouperShadowThickness;

                                // The first Grouper level is walked by index rather than with
                                // foreach. Its style rules repeat the form-level rules, except
                                // that "labelTitle" is not a named case here and falls through to
                                // the prefix checks.
                                for (int j = 0; j < m_ctrlTempGrouper.Controls.Count; j++)
                                {
                                    // In this loop, j is the loop counter itself, so there is no
                                    // separate index to keep in step as there is with i in the
                                    // outer foreach.
                                    Type tg = m_ctrlTempGrouper.Controls[j].GetType();
                                    switch (tg.FullName)
                                    {
                                        case "System.Windows.Forms.Label":
                                            switch (m_ctrlTempGrouper.Controls[j].Name)
                                            {
                                                case "labelNote":
                                                    m_ctrlTempGrouper.Controls[j].BackColor = NoteLabelBackColor;
                                                    m_ctrlTempGrouper.Controls[j].ForeColor = NoteLabelForeColor;
                                                    m_ctrlTempGrouper.Controls[j].Font = NoteLabelFont;
                                                    break;

                                                case "labelShowDescription":
                                                    m_ctrlTempGrouper.Controls[j].BackColor = ShowDescriptionLabelBackColor;
                                                    m_ctrlTempGrouper.Controls[j].ForeColor = ShowDescriptionLabelForeColor;
                                                    m_ctrlTempGrouper.Controls[j].Font = ShowDescriptionLabelFont;
                                                    break;

                                                default:
                                                    if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelApplicationName"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = InfoLabelApplicationNameBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = InfoLabelApplicationNameForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = InfoLabelApplicationNameFont;
                                                    }
                                                    else if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelCopyright"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = InfoLabelCopyrightBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = InfoLabelCopyrightForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = InfoLabelCopyrightFont;
                                                    }
                                                    else if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelInfo"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = InfoLabelBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = InfoLabelForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = InfoLabelFont;
                                                    }
                                                    else if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelLargerInfo"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = InfoLabelLargerBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = InfoLabelLargerForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = InfoLabelLargerFont;
                                                    }
                                                    else if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelColor"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = StandardLabelBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = StandardLabelForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = StandardLabelFont;
                                                    }
                                                    else if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelSmall"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = SmallLabelBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = SmallLabelForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = SmallLabelFont;
                                                    }
                                                    else if (m_ctrlTempGrouper.Controls[j].Name.StartsWith("labelBold"))
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = BoldLabelBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = BoldLabelForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = BoldLabelFont;
                                                    }
                                                    else // set default
                                                    {
                                                        m_ctrlTempGrouper.Controls[j].BackColor = StandardLabelBackColor;
                                                        m_ctrlTempGrouper.Controls[j].ForeColor = StandardLabelForeColor;
                                                        m_ctrlTempGrouper.Controls[j].Font = StandardLabelFont;
                                                    }
                                                    break;
                                            }
                                            break;

                                        // Buttons inside a Grouper also have DialogResult set to
                                        // None, exactly as at the form level, so they cannot close
                                        // the dialog by themselves either.
                                        case "System.Windows.Forms.Button":
                                            m_ctrlTempGrouper.Controls[j].BackColor = ButtonBackColor;
                                            ((Button)m_ctrlTempGrouper.Controls[j]).DialogResult = DialogResult.None;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                            m_ctrlTempGrouper.Controls[j].BackColor = TextBoxBackColor;
                                            m_ctrlTempGrouper.Controls[j].ForeColor = TextBoxForeColor;
                                            m_ctrlTempGrouper.Controls[j].Font = TextBoxFont;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                            ((SymelorComboBox)m_ctrlTempGrouper.Controls[j]).DropDownStyle = ComboBoxStyle.DropDownList;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                            m_ctrlTempGrouper.Controls[j].BackColor = CheckBoxBackColor;
                                            m_ctrlTempGrouper.Controls[j].ForeColor = CheckBoxForeColor;
                                            m_ctrlTempGrouper.Controls[j].Font = CheckBoxFont;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                            m_ctrlTempGrouper.Controls[j].BackColor = RadioBackColor;
                                            m_ctrlTempGrouper.Controls[j].ForeColor = RadioForeColor;
                                            m_ctrlTempGrouper.Controls[j].Font = RadioFont;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                            {
                                                Grouper m_ctrlTempGrouper1 = (Grouper)m_ctrlTempGrouper.Controls[j];
                                                m_ctrlTempGrouper1.BackgroundColor = GrouperBackgroundColor;
                                                m_ctrlTempGrouper1.BackgroundGradientColor = GrouperBackgroundGradientColor;
                                                m_ctrlTempGrouper1.BackgroundGradientMode = GrouperBackgroundGradientMode;
                                                m_ctrlTempGrouper1.BorderColor = GrouperBorderColor;
                                                m_ctrlTempGrouper1.BorderThickness = GrouperBorderThickness;
                                                m_ctrlTempGrouper1.CustomGroupBoxColor = GrouperCustomGroupBoxColor;
                                                m_ctrlTempGrouper1.RoundCorners = GrouperRoundCorner;
                                                m_ctrlTempGrouper1.ShadowColor = GrouperShadowColor;
                                                m_ctrlTempGrouper1.ShadowThickness = GrouperShadowThickness;

                                                // The second nested level ends here. Its Grouper
                                                // case styles children one level down but does not
                                                // descend any further.
                                                for (int k = 0; k < m_ctrlTempGrouper1.Controls.Count; k++)
                                                {
                                                    Type tg1 = m_ctrlTempGrouper1.Controls[k].GetType();
                                                    switch (tg1.FullName)
                                                    {
                                                        case "System.Windows.Forms.Label":
                                                            switch (m_ctrlTempGrouper1.Controls[k].Name)
                                                            {
                                                                case "labelNote":
                                                                    m_ctrlTempGrouper1.Controls[k].BackColor = NoteLabelBackColor;
                                                                    m_ctrlTempGrouper1.Controls[k].ForeColor = NoteLabelForeColor;
                                                                    m_ctrlTempGrouper1.Controls[k].Font = NoteLabelFont;
                                                                    break;

                                                                case "labelShowDescription":
                                                                    m_ctrlTempGrouper1.Controls[k].BackColor = ShowDescriptionLabelBackColor;
                                                                    m_ctrlTempGrouper1.Controls[k].ForeColor = ShowDescriptionLabelForeColor;
                                                                    m_ctrlTempGrouper1.Controls[k].Font = ShowDescriptionLabelFont;
                                                                    break;

                                                                default:
                                                                    if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelApplicationName"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = InfoLabelApplicationNameBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = InfoLabelApplicationNameForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = InfoLabelApplicationNameFont;
                                                                    }
                                                                    else if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelCopyright"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = InfoLabelCopyrightBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = InfoLabelCopyrightForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = InfoLabelCopyrightFont;
                                                                    }
                                                                    else if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelInfo"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = InfoLabelBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = InfoLabelForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = InfoLabelFont;
                                                                    }
                                                                    else if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelLargerInfo"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = InfoLabelLargerBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = InfoLabelLargerForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = InfoLabelLargerFont;
                                                                    }
                                                                    else if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelColor"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = StandardLabelBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = StandardLabelForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = StandardLabelFont;
                                                                    }
                                                                    else if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelSmall"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = SmallLabelBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = SmallLabelForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = SmallLabelFont;
                                                                    }
                                                                    else if (m_ctrlTempGrouper1.Controls[k].Name.StartsWith("labelBold"))
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = BoldLabelBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = BoldLabelForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = BoldLabelFont;
                                                                    }
                                                                    else // set default
                                                                    {
                                                                        m_ctrlTempGrouper1.Controls[k].BackColor = StandardLabelBackColor;
                                                                        m_ctrlTempGrouper1.Controls[k].ForeColor = StandardLabelForeColor;
                                                                        m_ctrlTempGrouper1.Controls[k].Font = StandardLabelFont;
                                                                    }
                                                                    break;
                                                            }
                                                            break;

                                                        case "System.Windows.Forms.Button":
                                                            m_ctrlTempGrouper1.Controls[k].BackColor = ButtonBackColor;
                                                            ((Button)m_ctrlTempGrouper1.Controls[k]).DialogResult = DialogResult.None;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                            m_ctrlTempGrouper1.Controls[k].BackColor = TextBoxBackColor;
                                                            m_ctrlTempGrouper1.Controls[k].ForeColor = TextBoxForeColor;
                                                            m_ctrlTempGrouper1.Controls[k].Font = TextBoxFont;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                            ((SymelorComboBox)m_ctrlTempGrouper1.Controls[k]).DropDownStyle = ComboBoxStyle.DropDownList;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                            m_ctrlTempGrouper1.Controls[k].BackColor = CheckBoxBackColor;
                                                            m_ctrlTempGrouper1.Controls[k].ForeColor = CheckBoxForeColor;
                                                            m_ctrlTempGrouper1.Controls[k].Font = CheckBoxFont;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                            m_ctrlTempGrouper1.Controls[k].BackColor = RadioBackColor;
                                                            m_ctrlTempGrouper1.Controls[k].ForeColor = RadioForeColor;
                                                            m_ctrlTempGrouper1.Controls[k].Font = RadioFont;
                                                            break;
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                                break;
                            }
                    }
                    // The counter advances once per child, whether that child matched a case or
                    // not. For example, on a form whose children are a Label, a Grouper and a
                    // Button, i is 0, 1 and 2 on the three passes, so Controls[i] is always the
                    // same object as c.
                    i++;
                }

                // The parameterless ResumeLayout also performs a layout pass immediately. All the
                // font, border and size changes made above are therefore laid out together.
                inForm.ResumeLayout();
            }
            catch (Exception e)
            {
                // The message includes only e.Message and not the stack trace. The message box is
                // expected to exist at this point, since the constructor creates it.
                KMessageBox.Show("message = " + e.Message, EPlexMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// This returns true if the form's own IsDirty flag is set, or if any recognised control on
        /// the form or up to two Grouper levels down reports IsDirty. The loop never exits early,
        /// so every control is visited even after a dirty one has been found. Controls of other
        /// types are ignored.
        /// </summary>
        protected bool CheckForDirtyFlag(TalveVelMainAppBaseForm inForm)
        {
            // The result starts false and is only ever set to true below, never back to false. A
            // single dirty control anywhere in the scan is enough for the whole form to count as
            // dirty.
            bool bState = false;

            Control tempControl;
            Type t;
            int i = 0;

            try
            {
                // If the form-level flag is already set, the scan of the controls is skipped
                // completely.
                if (inForm.IsDirty == true)
                {
                    bState = true;
                }
                else
                {
                    // The same index-tracking rule as in InitializeDlgFormatting applies: i must
                    // stay aligned with the foreach order.
                    foreach (Control c in inForm.Controls)
                    {
                        tempControl = c;
                        t = tempControl.GetType();

                        switch (t.FullName)
                        {
                            // Only eight Symelor types are read here: check box, combo box,
                            // date-time picker, list view, numeric up-down, radio button, text box
                            // and checked list box. Any other control, including a subclass with a
                            // different FullName, never makes the form count as dirty.
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                if (((SymelorCheckBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                if (((SymelorComboBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                if (((SymelorDateTimePicker)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                if (((SymelorListView)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                if (((SymelorNumericUpDown)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                if (((SymelorRadioButton)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                if (((SymelorTextBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                if (((SymelorCheckedListBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bState = true;
                                }
                                break;

                            case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                {
                                    // A Grouper counts only through its children, because no dirty
                                    // flag on the Grouper itself is read here.
                                    Grouper m_ctrlTempGrouper = (Grouper)inForm.Controls[i];

                                    for (int j = 0; j < m_ctrlTempGrouper.Controls.Count; j++)
                                    {
                                        Type tg = m_ctrlTempGrouper.Controls[j].GetType();
                                        switch (tg.FullName)
                                        {
                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                if (((SymelorCheckBox)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                if (((SymelorComboBox)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                                if (((SymelorDateTimePicker)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                                if (((SymelorListView)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                                if (((SymelorNumericUpDown)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                if (((SymelorRadioButton)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                if (((SymelorTextBox)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                                if (((SymelorCheckedListBox)m_ctrlTempGrouper.Controls[j]).IsDirty == true)
                                                {
                                                    bState = true;
                                                }
                                                break;

                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                                {
                                                    // This second-level Grouper's children are checked,
                                                    // but a Grouper found among them is not entered. For
                                                    // example, a text box inside a Grouper inside
                                                    // another Grouper is checked, while the same text
                                                    // box one Grouper deeper is not.
                                                    Grouper m_ctrlTempGrouper1 = (Grouper)m_ctrlTempGrouper.Controls[j];

                                                    for (int k = 0; k < m_ctrlTempGrouper1.Controls.Count; k++)
                                                    {
                                                        Type tg1 = m_ctrlTempGrouper1.Controls[k].GetType();
                                                        switch (tg1.FullName)
                                                        {
                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                                if (((SymelorCheckBox)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                                if (((SymelorComboBox)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                                                if (((SymelorDateTimePicker)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                                                if (((SymelorListView)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                                                if (((SymelorNumericUpDown)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                                if (((SymelorRadioButton)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                                if (((SymelorTextBox)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;

                                                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                                                if (((SymelorCheckedListBox)m_ctrlTempGrouper1.Controls[k]).IsDirty == true)
                                                                {
                                                                    bState = true;
                                                                }
                                                                break;
                                                        }
                                                    }
                                                    break;
                                                }
                                        }
                                    }
                                    break;
                                }
                        }
                        i++;
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception, the value found so far is returned, so a partial scan can still
                // report the form as clean.
                KMessageBox.Show("message = " + e.Message, EPlexMessageTypes.ERROR);
            }

            // When the form-level flag was already set, this returns true without any control
            // having been examined.
            return bState;
        }

        /// <summary>
        /// This clears the form's flag and the IsDirty flag of every recognised control down to two
        /// Grouper levels. After this call, CheckForDirtyFlag returns false until an edit happens.
        /// </summary>
        protected void ResetDirtyFlag(TalveVelMainAppBaseForm inForm)
        {
            Control tempControl;
            Type t;
            int i = 0;

            try
            {
                // The form flag is cleared before the scan starts. If a later step throws, the
                // form reads clean while some controls may still keep their dirty flags.
                inForm.IsDirty = false;

                // The reset covers the same eight types that CheckForDirtyFlag reads, at the same
                // Grouper depths. After a successful reset, CheckForDirtyFlag therefore returns
                // false.
                foreach (Control c in inForm.Controls)
                {
                    tempControl = c;
                    t = tempControl.GetType();

                    switch (t.FullName)
                    {
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                            ((SymelorCheckBox)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                            ((SymelorComboBox)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                            ((SymelorDateTimePicker)inForm.Controls[i]).IsDirty = false;
                            break;

                        // SymelorListBox appears in this reset but is not one of the types
                        // CheckForDirtyFlag reads.
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListBox":
                            ((SymelorListBox)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                            ((SymelorListView)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                            ((SymelorNumericUpDown)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                            ((SymelorRadioButton)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                            ((SymelorTextBox)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                            ((SymelorCheckedListBox)inForm.Controls[i]).IsDirty = false;
                            break;

                        case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                            {
                                Grouper m_ctrlTempGrouper = (Grouper)inForm.Controls[i];

                                for (int j = 0; j < m_ctrlTempGrouper.Controls.Count; j++)
                                {
                                    Type tg = m_ctrlTempGrouper.Controls[j].GetType();
                                    switch (tg.FullName)
                                    {
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                            ((SymelorCheckBox)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                            ((SymelorComboBox)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                            ((SymelorDateTimePicker)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListBox":
                                            ((SymelorListBox)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                            ((SymelorListView)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                            ((SymelorNumericUpDown)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                            ((SymelorRadioButton)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                            ((SymelorTextBox)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                            ((SymelorCheckedListBox)m_ctrlTempGrouper.Controls[j]).IsDirty = false;
                                            break;

                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                            {
                                                // As in CheckForDirtyFlag, a Grouper found at this
                                                // level is not entered. The reach of the reset and
                                                // the reach of the check stay exactly the same.
                                                Grouper m_ctrlTempGrouper1 = (Grouper)m_ctrlTempGrouper.Controls[j];

                                                for (int k = 0; k < m_ctrlTempGrouper1.Controls.Count; k++)
                                                {
                                                    Type tg1 = m_ctrlTempGrouper1.Controls[k].GetType();
                                                    switch (tg1.FullName)
                                                    {
                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                            ((SymelorCheckBox)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                            ((SymelorComboBox)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                                            ((SymelorDateTimePicker)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListBox":
                                                            ((SymelorListBox)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                                            ((SymelorListView)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                                            ((SymelorNumericUpDown)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                            ((SymelorRadioButton)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                            ((SymelorTextBox)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;

                                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                                            ((SymelorCheckedListBox)m_ctrlTempGrouper1.Controls[k]).IsDirty = false;
                                                            break;
                                                    }
                                                }
                                                break;
                                            }
                                    }
                                }
                                break;
                            }
                    }
                    i++;
                }
            }
            catch (Exception e)
            {
                // Only the message text is shown, and the method returns nothing, so the caller
                // has no way to tell that the reset stopped partway.
                KMessageBox.Show("message = " + e.Message, EPlexMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// This method returns true for Yes and false for No. Any other result, such as closing the
        /// box without answering, keeps the default of true and counts as "save". sMesg must not be
        /// null, because .Equals is called on it.
        /// </summary>
        protected bool AskForSaving(string sMesg, EPlexMessageTypes QuestionType)
        {
            bool bVal = true;
            string sMessage = string.Empty;
            string sTemp = string.Empty;
            DialogResult Diag;

            // Only QUESTION and SAVE add a standard question. Any other type leaves sTemp empty,
            // so only sMesg is shown; with sMesg also empty, the box text is blank.
            switch (QuestionType)
            {
                case EPlexMessageTypes.QUESTION:
                    sTemp = m_sDoSaveQuestion;
                    break;

                case EPlexMessageTypes.SAVE:
                    sTemp = m_sQuitSaveQuestion;
                    break;

                default:
                    break;
            }

            // For example, QUESTION with an empty sMesg shows only "Do you want to save before
            // exit?".
            if (sMesg.Equals(string.Empty))
            {
                sMessage = sTemp;
            }
            else
            {
                // The caller's text goes on the first line and the standard question on the next.
                // For example, "Name changed" with SAVE gives "Name changed\r\nDo you want to save
                // the changes before closing?".
                sMessage = sMesg + "\r\n" + sTemp;
            }

            // This overload is given Yes and No buttons instead of a message type. Unlike in
            // AskQuestion, the box is kept afterwards rather than disposed and replaced.
            Diag = KMessageBox.Show(sMessage, MessageBoxButtons.YesNo);
            switch (Diag)
            {
                case DialogResult.Yes:
                    bVal = true;
                    break;

                case DialogResult.No:
                    bVal = false;
                    break;

                default:
                    break;
            }

            return bVal;
        }

        /// <summary>
        /// This method shows a Yes/No box and returns the raw DialogResult.
        /// </summary>
        protected DialogResult AskQuestion(string sQuestion)
        {
            // The None value is only the starting point, and the Show call overwrites it. Callers
            // compare the returned value with Yes and No themselves.
            DialogResult sAnswer = DialogResult.None;
            sAnswer = KMessageBox.Show(sQuestion, MessageBoxButtons.YesNo);
            // The message box is disposed right after it is shown and replaced with a new instance
            // for later Show calls on this form.
            KMessageBox.Dispose();
            // From here on, KMessageBox refers to the new box. Any reference to the old box that a
            // caller kept now points to a disposed object.
            KMessageBox = new ACSNetEPlexMessageBox();

            // This pauses the UI thread for 50 ms before returning.
            Thread.Sleep(50);
            return sAnswer;
        }

        protected void ShowSuccessMessage()
        {
            KMessageBox.Show(SAVE_SUCCESS, EPlexMessageTypes.INFO);
        }

        /// <summary>
        /// The text refers the user to the Event Viewer, but this method writes nothing to the log.
        /// </summary>
        protected void ShowFatalErrorMessage()
        {
            KMessageBox.Show(FATAL_ERROR, EPlexMessageTypes.ERROR);
        }

        protected void ShowFailedOperationMessage(string sMesg)
        {
            // OPERATION_FAILED ends with a line break, so sMesg appears on its own line below
            // "Operation failed.".
            KMessageBox.Show(OPERATION_FAILED + sMesg, EPlexMessageTypes.ERROR);
        }


        /// <summary>
        /// This method and the two below it pass sMesg through unchanged. They differ only in the
        /// message type they pass: ERROR, INFO or WARNING.
        /// </summary>
        protected void ShowErrorMessage(string sMesg)
        {
            KMessageBox.Show(sMesg, EPlexMessageTypes.ERROR);
        }

        protected void ShowInfoMessage(string sMesg)
        {
            KMessageBox.Show(sMesg, EPlexMessageTypes.INFO);
        }

        protected void ShowWarningMessage(string sMesg)
        {
            KMessageBox.Show(sMesg, EPlexMessageTypes.WARNING);
        }

        #region ***** implements the fap theme *****
        /// <summary>
        /// This fills every theme value used by InitializeDlgFormatting. CARDOP and ACCESS
        /// currently set identical values. For any other application type, the info-label, toolbar
        /// and Grouper-background values are not assigned, and the error is logged through
        /// LogEvent.
        /// </summary>
        public void SetInternalParameters()
        {
            ZeroSize = new System.Drawing.Size(0, 0);
            // InitializeDlgFormatting copies both values onto the form. CenterParent centres the
            // dialog over its owner when the form is shown with ShowDialog.
            FrmBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            FrmStartPos = System.Windows.Forms.FormStartPosition.CenterParent;
            // InitializeDlgFormatting applies Silver, but OnPaint sets the back colour to
            // 219,240,255 whenever the gradient flag is on. Silver can therefore show only until
            // the first paint.
            FrmBackColor = System.Drawing.Color.Silver;
            FrmForeColor = System.Drawing.SystemColors.ControlText;
            // Each Font created here is a new GDI object per form, and this class does not dispose
            // it.
            FrmFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            TitleLabelBackColor = System.Drawing.Color.Transparent;
            TitleLabelForeColor = System.Drawing.Color.DarkBlue;
            TitleLabelFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ShowDescriptionLabelBackColor = System.Drawing.Color.Transparent;
            ShowDescriptionLabelForeColor = System.Drawing.SystemColors.ControlText;
            ShowDescriptionLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            NoteLabelBackColor = System.Drawing.Color.Transparent;
            NoteLabelForeColor = System.Drawing.SystemColors.ControlText;
            NoteLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            StandardLabelBackColor = System.Drawing.Color.Transparent;
            StandardLabelForeColor = System.Drawing.SystemColors.ControlText;
            StandardLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            SmallLabelBackColor = System.Drawing.Color.Transparent;
            SmallLabelForeColor = System.Drawing.SystemColors.ControlText;
            SmallLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            // The CARDOP and ACCESS branches assign the same values. A change made to one branch
            // must be repeated in the other for the two application types to keep looking the
            // same.
            if (m_eAppType == EPlexApplicationTypes.CARDOP)
            {
                InfoLabelBackColor = System.Drawing.Color.Transparent;
                InfoLabelForeColor = System.Drawing.Color.DarkBlue;
                InfoLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                InfoLabelLargerBackColor = System.Drawing.Color.Transparent;
                InfoLabelLargerForeColor = System.Drawing.Color.DarkBlue;
                InfoLabelLargerFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                MainToolBarBackColor = System.Drawing.Color.LightSkyBlue;

                // The chained assignment stores one colour in the Grouper background and in all
                // three static "from" bar colours. Because those bar colours are static, creating
                // any form resets the colours that SetTopBarFromColor and the related setters may
                // have changed.
                System.Drawing.Color c = GrouperBackgroundColor = System.Drawing.Color.FromArgb(160, 199, 236);
                // For example, with CARDOP all three "from" colours become 160,199,236, which are
                // their initial field values. The strip therefore looks the same before and after
                // the first form is built, unless a setter changed it in the meantime.
                MiddleBarFromColor = c;
                TopBarFromColor = c;
                BottomBarFromColor = c;

                // The same local c is reused for the "to" colours, which become 219,240,255. This
                // matches the back colour that OnPaint sets, so the strip fades into the rest of
                // the form.
                c = GrouperBackgroundGradientColor = System.Drawing.Color.FromArgb(219, 240, 255);
                MiddleBarToColor = c;
                TopBarToColor = c;
                BottomBarToColor = c;
            }
            else if (m_eAppType == EPlexApplicationTypes.ACCESS)
            {
                InfoLabelBackColor = System.Drawing.Color.Transparent;
                InfoLabelForeColor = System.Drawing.Color.DarkBlue;
                InfoLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                InfoLabelLargerBackColor = System.Drawing.Color.Transparent;
                InfoLabelLargerForeColor = System.Drawing.Color.DarkBlue;
                InfoLabelLargerFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                MainToolBarBackColor = System.Drawing.Color.LightSkyBlue;

                System.Drawing.Color c = GrouperBackgroundColor = System.Drawing.Color.FromArgb(160, 199, 236);
                MiddleBarFromColor = c;
                TopBarFromColor = c;
                BottomBarFromColor = c;

                c = GrouperBackgroundGradientColor = System.Drawing.Color.FromArgb(219, 240, 255);
                MiddleBarToColor = c;
                TopBarToColor = c;
                BottomBarToColor = c;
            }
            else
            {
                // Execution continues after the error is logged, so the values assigned below are
                // still set for an invalid application type.
                LogEvent.LogError("Invalid application type");
            }

            // Every value from here to the end is the same whatever the application type.
            BoldLabelBackColor = System.Drawing.Color.Transparent;
            BoldLabelForeColor = System.Drawing.SystemColors.ControlText;
            BoldLabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            InfoLabelApplicationNameBackColor = System.Drawing.Color.Transparent;
            InfoLabelApplicationNameForeColor = System.Drawing.Color.DarkBlue;
            InfoLabelApplicationNameFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            InfoLabelCopyrightBackColor = System.Drawing.Color.Transparent;
            InfoLabelCopyrightForeColor = System.Drawing.Color.DarkBlue;
            InfoLabelCopyrightFont = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            TextBoxBackColor = System.Drawing.SystemColors.Window;
            TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            ButtonBackColor = System.Drawing.Color.Transparent;

            GrouperBackgroundGradientMode = EVVETIA.GEN.PLayer.FormsUIComponents.Grouper.GroupBoxGradientMode.Vertical;
            GrouperBorderColor = System.Drawing.Color.DarkGray;
            GrouperBorderThickness = 1F;
            GrouperCustomGroupBoxColor = System.Drawing.Color.White;
            // The Grouper settings are a corner radius of 10, a border thickness of 1 and a shadow
            // thickness of 3.
            GrouperRoundCorner = 10;
            GrouperShadowColor = System.Drawing.Color.DarkGray;
            GrouperShadowThickness = 3;

            CheckBoxBackColor = System.Drawing.Color.Transparent;
            CheckBoxForeColor = System.Drawing.Color.Black;
            CheckBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            RadioBackColor = System.Drawing.Color.Transparent;
            RadioForeColor = System.Drawing.Color.Black;
            RadioFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        }
        #endregion ***** implements the fap theme *****
        #endregion  ******************* Fap dialog ******************

        #region  ************************ Windows Form Designer-generated code ************
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. That container owns m_clock, so the
            // fade timer is disposed along with it.
            if (disposing && (components != null))
            {
                // disposing is false when the call comes from a finalizer, and in that case the
                // container and its timer are left alone.
                components.Dispose();
            }
            // The base form is disposed last, after the fade timer has already been released
            // through the container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ASCSEPlexBaseForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ACSEPlexBaseForm";
            this.ShowIcon = false;
            this.Text = "ACSEPlexBaseForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(OnPaint);

            this.components = new System.ComponentModel.Container();
            this.m_clock = new System.Windows.Forms.Timer(this.components);
            m_clock.Interval = 1;
            m_clock.Tick += new System.EventHandler(Animate);

            this.Load += new System.EventHandler(TransDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// components is created in InitializeComponent and owns m_clock.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The fade timer uses a 1 ms interval, and it is a Windows Forms timer, so Animate always
        /// runs on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer m_clock;

        /// <summary>
        /// This field is never assigned in this class, so it keeps its default of false.
        /// </summary>
        private bool m_bDisposeAtEnd;
        #endregion ************************ Windows Form Designer-generated code ************
    }

}
