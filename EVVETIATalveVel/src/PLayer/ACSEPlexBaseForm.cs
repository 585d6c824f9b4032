/*
 * A base Windows Forms dialog that derived forms inherit from. It gives them a uniform look, a
 * fade in and fade out, a check for unsaved edits, and shared message-box helpers. The constructor
 * sets the application type, makes sure a shared session object exists, loads the default colours
 * and fonts, and restyles the form and its controls. The Symelor controls are walked three levels
 * deep (form, Grouper, inner Grouper), both for styling and for reading or clearing their IsDirty
 * flags. A single timer drives the fade. Opacity rises on Load; Closing cancels the first close
 * request, fades the form out, and then closes it for real. Several settings are static, so every
 * instance shares them: the card-check flags, the application type, the session objects, the
 * gradient colours and the paint brushes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using EVVETIA.GEN.PLayer.FormsUIComponents;
using EVVETIA.GEN.Tools;
using EVVETIA.EPLEX.BLayer.EPLEXTools;

namespace EVVETIA.TalveVel.PLayer
{
    /// <summary>
    /// Summary description for ACSEPlexBaseForm.
    /// </summary>
    public class ACSEPlexBaseForm : SymelorBaseForm
    {
        //  general atttributes
        static private bool m_bDebugMode = false;
        /// <summary>
        /// Like the other bypass and card flags around it, this is static, so every form in the
        /// process shares one value. Setting it through any instance, by property or Set method,
        /// changes it for all forms, including ones already open.
        /// </summary>
        static private bool m_bBypassPIVCertVerification = false;
        static private bool m_bBypassCHUIDSignedCertVerification = false;
        static private bool m_bBypassCACCertVerification = false;
        static private bool m_bBypassPINVerification = false;
        static private bool m_bPurgeCard = false;
        /// <summary>
        /// This is the only card flag that starts out true; the others start false until something
        /// sets them.
        /// </summary>
        static private bool m_bUseCHUIDFASCN = true;

        /// <summary>
        /// This is static and shared by every form, and it is exposed only through the
        /// bAllowMultipleDelete property.
        /// </summary>
        static private bool m_bAllowMultipleDelete = false;

        /// <summary>
        /// The initial value never survives construction, because each constructor run sets this
        /// static field to APP_MANAGER before SetInternalParameters reads it to choose a colour
        /// set. Because it is static, changing it through eAppType also affects the next form that
        /// is built.
        /// </summary>
        static private EPlexApplicationTypes m_eAppType = EPlexApplicationTypes.APP_BADGING;

        //  security & language attributes
        private bool m_bDlgFirstLoad = true;
        /// <summary>
        /// These are per-instance flags. IsDirty covers the form itself, and CheckForDirtyFlag
        /// combines it with the IsDirty of the Symelor controls.
        /// </summary>
        private bool m_bEditDlgMode = false;
        private bool m_bIsDirty = false;
        /// <summary>
        /// This is a separate flag from m_bIsDirty. It is exposed to derived forms through
        /// DataChanged, and neither CheckForDirtyFlag nor ResetDirtyFlag reads or clears it.
        /// </summary>
        private bool m_DataChanged = false;

        /// <summary>
        /// These are fixed English prompts used by AskForSaving. They are not passed through
        /// GetString, so they do not follow the session language.
        /// </summary>
        private const string m_sDoSaveQuestion = "Do you want to save before exit?";
        private const string m_sQuitSaveQuestion = "Do you want to save the changes before closing?";

        // events logger
        public static LogMessages m_EventLogger = null;

        /// <summary>
        /// This is a separate result slot exposed as KDialogResult. The fade logic in Closing and
        /// Animate saves and restores the Form's own DialogResult instead and never touches this
        /// field.
        /// </summary>
        private DialogResult m_KDialogResult;

        /// <summary>
        /// All message helpers show their text through this instance. AskQuestion replaces it after
        /// each use, so a box assigned through KMessageBox stays in place only until the next
        /// AskQuestion call.
        /// </summary>
        private ACSNetEPlexMessageBox m_BaseMessageBox;

        protected bool m_bNoFeedback = false;
        protected bool m_bTicketExpiryTimeout = false;

        #region TransDialog specifics

        /// <summary>
        /// This is static, so turning it off with SetFadeInOutEffect disables the fade for every
        /// form. It is checked only when Load and Closing run, so it affects the next form that
        /// loads or closes.
        /// </summary>
        static private bool bSetFadeInOutEffect = true;
        /// <summary>
        /// InitializeDlgFormatting sets this to true. Until then, OnPaint draws nothing extra.
        /// </summary>
        private bool bUseGradientDlgBackColor;
        /// <summary>
        /// Animate reads this to decide direction: true means raise Opacity, false means lower it
        /// and close once it reaches zero.
        /// </summary>
        private bool m_bShowing = true;

        // Gradient Colors for TopBar
        private static Color TopBarFromColor = Color.FromArgb(160, 199, 236);
        /// <summary>
        /// These gradient colours are static and shared by all forms. SetInternalParameters
        /// reassigns the top, middle and bottom pairs on every construction, so any value set
        /// through the Set methods lasts only until the next form is built.
        /// </summary>
        private static Color TopBarToColor = Color.FromArgb(219, 240, 255);

        // Gradient Colors for MiddleBar
        private static Color MiddleBarFromColor = Color.FromArgb(160, 199, 236);
        /// <summary>
        /// This field and BottomBarFromColor are public as well as static. Outside code can
        /// therefore change them directly, without the Set methods.
        /// </summary>
        public static Color MiddleBarToColor = Color.FromArgb(219, 240, 255);

        // Gradient Colors for BottomBar
        public static Color BottomBarFromColor = Color.FromArgb(160, 199, 236);
        private static Color BottomBarToColor = Color.FromArgb(219, 240, 255);

        #endregion

        #region gradients brushes

        /// <summary>
        /// Both brushes are static. Each paint of any form disposes the current brush and creates a
        /// new one, so no brush is kept from one paint call to the next.
        /// </summary>
        static LinearGradientBrush brush0;    // blue gradient drawn in the middle -- The 0 comes from the fact that paint on middle bar first -> zero
        static LinearGradientBrush brush1;    // blue gradient drawn on top -- The 1 comes from the fact that paint on top bar second -> one

        #endregion

        #region Session authentication


        //  parameters used to connect to the CMServer
        private string m_sConnHost;

        /// <summary>
        /// This is static: every form instance reads and writes the same session object. The
        /// constructor creates it only if no form has created or assigned one yet.
        /// </summary>
        static private CSessionAuthenticationInfo m_SessionAuthenticationInfo = null;
        /// <summary>
        /// Nothing here creates this object. It stays null until some caller assigns
        /// MobileSessionAuthenticationInfo, and it is then shared by all forms.
        /// </summary>
        static private CSessionAuthenticationInfo m_MobileSessionAuthenticationInfo = null;

        #endregion

        #region operation status attributes
        /// <summary>
        /// This holds a per-instance status value for derived forms to read or set through
        /// OperationStatus. Nothing in this class changes it.
        /// </summary>
        private EPlexOperationsStatus m_OperationStatus;
        #endregion

        #region constant strings for message boxes
        /// <summary>
        /// These fixed texts are joined or shown as they are by the Show message helpers and are
        /// not localised.
        /// </summary>
        private const string SAVE_SUCCESS = "Changes successfully saved.";
        private const string FATAL_ERROR = "An error occurred.\r\nPlease consult the Event Viewer.";
        private const string OPERATION_FAILED = "Operation failed.\r\n";
        #endregion

        #region tooltip & balloon help window
        /// <summary>
        /// This stays null until RecreateBalloonHelp runs or a value is assigned through the
        /// BalloonHelp property.
        /// </summary>
        private BalloonHelp m_balloonHelp = null;
        #endregion

        #region formatting attributes for the form and its controls
        /// <summary>
        /// A 0x0 size is assigned to both MaximumSize and MinimumSize. In Windows Forms an empty
        /// size there means no size limit.
        /// </summary>
        private Size ZeroSize;
        /// <summary>
        /// These per-instance style fields are filled by SetInternalParameters and read by
        /// InitializeDlgFormatting. They must be set before the formatting pass runs, or controls
        /// receive default (empty) colours and null fonts.
        /// </summary>
        private FormBorderStyle FrmBorderStyle;
        private FormStartPosition FrmStartPos;
        private Color FrmBackColor;
        private Color FrmForeColor;
        private Font FrmFont;
        private Color TitleLabelBackColor;
        private Color TitleLabelForeColor;
        private Font TitleLabelFont;
        private Color ShowDescriptionLabelBackColor;
        private Color ShowDescriptionLabelForeColor;
        private Font ShowDescriptionLabelFont;
        private Color InfoLabelApplicationNameBackColor;
        private Color InfoLabelApplicationNameForeColor;
        private Font InfoLabelApplicationNameFont;
        private Color InfoLabelCopyrightBackColor;
        private Color InfoLabelCopyrightForeColor;
        private Font InfoLabelCopyrightFont;
        private Color GrouperBackgroundColor;
        private Color GrouperBackgroundGradientColor;
        private Grouper.GroupBoxGradientMode GrouperBackgroundGradientMode;
        private Color GrouperBorderColor;
        private float GrouperBorderThickness;
        private Color GrouperCustomGroupBoxColor;
        private int GrouperRoundCorner;
        private Color GrouperShadowColor;
        private int GrouperShadowThickness;
        private Color CheckBoxBackColor;
        private Color CheckBoxForeColor;
        private Font CheckBoxFont;
        private Color RadioBackColor;
        private Color RadioForeColor;
        private Font RadioFont;
        private Color NoteLabelBackColor;
        private Color NoteLabelForeColor;
        private Font NoteLabelFont;
        private Color StandardLabelBackColor;
        private Color StandardLabelForeColor;
        private Font StandardLabelFont;
        private Color SmallLabelBackColor;
        private Color SmallLabelForeColor;
        private Font SmallLabelFont;
        /// <summary>
        /// This field is public, unlike its neighbours, so outside code can read the tool bar
        /// colour that SetInternalParameters picks for the application type. Nothing in this class
        /// applies it to a control.
        /// </summary>
        public Color MainToolBarBackColor;
        private Color InfoLabelBackColor;
        private Color InfoLabelForeColor;
        private Font InfoLabelFont;
        private Color InfoLabelLargerBackColor;
        private Color InfoLabelLargerForeColor;
        private Font InfoLabelLargerFont;
        private Color BoldLabelBackColor;
        private Color BoldLabelForeColor;
        private Font BoldLabelFont;
        private Color TextBoxBackColor;
        private Color TextBoxForeColor;
        private Font TextBoxFont;
        private Color ButtonBackColor;
        #endregion

        #region constructor
        /// <summary>
        /// The steps run in a fixed order. The designer setup creates the timer and hooks the
        /// events. The application type is then fixed, the message box and session are made
        /// available, the style fields are filled, and only then are they applied to the form.
        /// </summary>
        public ACSEPlexBaseForm()
		{
			// This must run first. It creates m_clock and the components container and attaches
			// the Paint, Load and Closing handlers that the fade and gradient rely on.
			InitializeComponent();

            // This is set before SetInternalParameters runs because that method picks its colour
            // branch from this value. Since the field is static, this also resets the value for
            // every other form.
            m_eAppType = EPlexApplicationTypes.APP_MANAGER;

            // The message box is per instance and is created only when nothing has been assigned
            // yet. A derived form can still swap it through KMessageBox, and AskQuestion disposes
            // it after use and creates a new one.
            if (m_BaseMessageBox == null)
            {
                m_BaseMessageBox = new ACSNetEPlexMessageBox();
            }

            // The session object is shared across forms, so only the first form constructed, or
            // the first after someone sets it to null, creates a new empty one. GetString depends
            // on it being non-null.
            if (SessionAuthenticationInfo == null)
            {
                SessionAuthenticationInfo = new CSessionAuthenticationInfo();
            }

            // form layout setup
            SetInternalParameters();

            //  Initialize form and controls internal parameters
            InitializeDlgFormatting(this);

            //--------------------------
            IsDirty = false;
            //--------------------------
        }
        #endregion

        #region file general methods
        /// <summary>
        /// This reads and writes m_sApplicationName directly, with no checks.
        /// </summary>
        public string ApplicationName
        {
            get { return m_sApplicationName; }
            set { m_sApplicationName = value; }
        }

        /// <summary>
        /// This is a plain per-instance flag that starts true. Derived forms decide when to read or
        /// clear it.
        /// </summary>
        public bool DlgFirstLoad
        {
            get { return m_bDlgFirstLoad; }
            set { m_bDlgFirstLoad = value; }
        }

        /// <summary>
        /// This per-instance edit-mode flag is set by callers. Nothing in this class reads it.
        /// </summary>
        public bool DialogEditMode
        {
            get { return m_bEditDlgMode; }
            set { m_bEditDlgMode = value; }
        }

        /// <summary>
        /// This covers only the form-level flag. Use CheckForDirtyFlag to include the Symelor
        /// controls, and ResetDirtyFlag to clear both.
        /// </summary>
        public bool IsDirty
        {
            get { return m_bIsDirty; }
            set { m_bIsDirty = value; }
        }

        /// <summary>
        /// The backing field is static, so this property reads and writes one debug flag shared by
        /// every form.
        /// </summary>
        public bool DebugMode
        {
            get { return m_bDebugMode; }
            set { m_bDebugMode = value; }
        }

        /// <summary>
        /// The backing logger is static and starts null, so it must be assigned before OnPaint's
        /// catch block or the invalid-type branch of SetInternalParameters tries to log through it.
        /// </summary>
        public LogMessages LogEvent
        {
            get { return m_EventLogger; }
            set { m_EventLogger = value; }
        }

        /// <summary>
        /// Every Show helper below goes through this property. A derived form can set its own box
        /// here, though AskQuestion will later replace it with a new default box.
        /// </summary>
        public ACSNetEPlexMessageBox KMessageBox
        {
            get { return m_BaseMessageBox; }
            set { m_BaseMessageBox = value; }
        }

        #endregion

        #region TransDialog specifics

        /// <summary>
        /// Gets or sets the CSessionAuthenticationInfo.
        /// </summary>
        /// <value>The CSessionAuthenticationInfo.</value>
        public CSessionAuthenticationInfo SessionAuthenticationInfo
        {
            // Returns the static shared session. GetString reads its Language, so setting it to
            // null here would make later GetString calls fail.
            get
            {
                return( m_SessionAuthenticationInfo );
            }
            set
            {
                m_SessionAuthenticationInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the CSessionAuthenticationInfo.
        /// </summary>
        /// <value>The CSessionAuthenticationInfo.</value>
        public CSessionAuthenticationInfo MobileSessionAuthenticationInfo
        {
            // The value is static and is never created by this class, so callers must check for
            // null before using it.
            get
            {
                return( m_MobileSessionAuthenticationInfo );
            }
            set
            {
                m_MobileSessionAuthenticationInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the ConnHost.
        /// </summary>
        /// <value>The ConnHost.</value>
        public string HostConn
        {
            // Unlike the session objects, the host string belongs to each form. It stays null
            // until assigned.
            get
            {
                return( m_sConnHost );
            }
            set
            {
                m_sConnHost = value;
            }
        }

        /// <summary>
        /// Gets or sets the bBypassPIVCertVerification.
        /// </summary>
        /// <value>The bBypassPIVCertVerification.</value>
        public bool bBypassPIVCertVerification
        {
            // Both this property and SetBypassPIVCertVerification write the same static field, so
            // a value set through either one is seen by every form.
            get
            {
                return( m_bBypassPIVCertVerification );
            }
            set
            {
                m_bBypassPIVCertVerification = value;
            }
        }

        /// <summary>
        /// Gets or sets the bBypassCHUIDSignedCertVerification.
        /// </summary>
        /// <value>The bBypassCHUIDSignedCertVerification.</value>
        public bool bBypassCHUIDSignedCertVerification
        {
            get
            {
                return( m_bBypassCHUIDSignedCertVerification );
            }
            set
            {
                m_bBypassCHUIDSignedCertVerification = value;
            }
        }

        /// <summary>
        /// Gets or sets the bBypassCACCertVerification.
        /// </summary>
        /// <value>The bBypassCACCertVerification.</value>
        public bool bBypassCACCertVerification
        {
            get
            {
                return( m_bBypassCACCertVerification );
            }
            set
            {
                m_bBypassCACCertVerification = value;
            }
        }

        /// <summary>
        /// Gets or sets the bBypassPINVerification.
        /// </summary>
        /// <value>The bBypassPINVerification.</value>
        public bool bBypassPINVerification
        {
            get
            {
                return( m_bBypassPINVerification );
            }
            set
            {
                m_bBypassPINVerification = value;
            }
        }

        /// <summary>
        /// Gets or sets the bPurgeCard.
        /// </summary>
        /// <value>The bPurgeCard.</value>
        public bool bPurgeCard
        {
            get
            {
                return( m_bPurgeCard );
            }
            set
            {
                m_bPurgeCard = value;
            }
        }

        /// <summary>
        /// Gets or sets the bUseCHUIDFASCN.
        /// </summary>
        /// <value>The bUseCHUIDFASCN.</value>
        public bool bUseCHUIDFASCN
        {
            // Defaults to true and is static. A false set on any form applies to all forms.
            get
            {
                return( m_bUseCHUIDFASCN );
            }
            set
            {
                m_bUseCHUIDFASCN = value;
            }
        }

        /// <summary>
        /// Gets or sets the eAppType.
        /// </summary>
        /// <value>The eAppType.</value>
        public EPlexApplicationTypes eAppType
        {
            // Changing this affects only later SetInternalParameters calls and forms built later.
            // Even then, each constructor run resets it to APP_MANAGER before choosing colours.
            get
            {
                return( m_eAppType );
            }
            set
            {
                m_eAppType = value;
            }
        }

        /// <summary>
        /// Gets or sets the bAllowMultipleDelete.
        /// </summary>
        /// <value>The bAllowMultipleDelete.</value>
        public bool bAllowMultipleDelete
        {
            // This is a static flag shared by all forms. The class stores it and does not read it
            // itself.
            get
            {
                return( m_bAllowMultipleDelete );
            }
            set
            {
                m_bAllowMultipleDelete = value;
            }
        }

        /// <summary>
        /// Gets or sets the DialogResult.
        /// </summary>
        /// <value>The DialogResult.</value>
        public DialogResult KDialogResult
        {
            // This is independent of Form.DialogResult. The fade-out restore and the message
            // helpers leave it unchanged, so derived forms must set it themselves.
            get
            {
                return( m_KDialogResult );
            }
            set
            {
                m_KDialogResult = value;
            }
        }

        /// <summary>
        /// Animate sets this to true just before its own Close call, so the second Closing event
        /// lets the close go through instead of starting another fade.
        /// </summary>
        private bool m_bForceClose = false;
        /// <summary>
        /// This keeps the DialogResult that was in force when the user first asked to close, so it
        /// can be put back after the cancelled first attempt.
        /// </summary>
        private DialogResult m_origDialogResult;
        /// <summary>
        /// When true, Animate disposes the form right after the fade-out close. Nothing in this
        /// class sets it, so the default leaves disposal to the caller.
        /// </summary>
        private bool m_bDisposeAtEnd = false;

        /// <summary>
        /// On Load, if fading is enabled, the form is made fully transparent and the timer starts
        /// raising Opacity in Animate.
        /// </summary>
        private void TransDialog_Load(object sender, System.EventArgs e)
        {
            // With the static fade flag off, the form appears at whatever Opacity it already has.
            // No timer runs.
            if (!bSetFadeInOutEffect)
                return;

            // Opacity starts at zero so the first tick begins the fade from invisible. The Form
            // property keeps Opacity within 0 to 1.
            Opacity = 0;
            m_bShowing = true;
            // The timer was created with an interval of 1. Each tick calls Animate, and the timer
            // stops itself once the fade finishes.
            m_clock.Start();
        }

        /// <summary>
        /// Closing takes two passes. The first request is cancelled and turned into a fade out. The
        /// close that Animate issues after the fade then runs this handler again, with
        /// m_bForceClose set, and is allowed through.
        /// </summary>
        private void TransDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!bSetFadeInOutEffect)
                return;

            // This is the first close request, from the user, a button, or code. Save the result,
            // cancel the request, and start fading out.
            if (!m_bForceClose)
            {
                // The result is saved before cancelling because the real close comes later from
                // Animate. That close must report the result the caller originally asked for.
                m_origDialogResult = DialogResult;

                // Cancelling keeps the window open so the fade-out can play. If a fade-in is still
                // running, the same timer reverses direction from the current Opacity.
                e.Cancel = true;
                m_bShowing = false;
                m_clock.Start();
            }
            else
            {
                // This is the second pass. The close is not cancelled, and the saved result is put
                // back so ShowDialog returns it rather than what DialogResult held after the
                // cancelled attempt.
                DialogResult = m_origDialogResult;
            }
        }

        /// <summary>
        /// This is the single tick handler for both directions. Fade-in adds 0.1 per tick, so from
        /// 0 it reaches 1.0 in about ten ticks and stops on the next one. Fade-out subtracts 0.075,
        /// so from 1.0 it reaches 0 in about fourteen ticks. The value is held at 0 because the
        /// Form property keeps Opacity within 0 to 1; the next tick then stops the timer and
        /// closes.
        /// </summary>
        private void Animate(object sender, System.EventArgs e)
        {
            if (m_bShowing)
            {
                // The timer keeps running until a tick sees full opacity, so one extra tick is
                // spent after the last increase.
                if (Opacity < 1.0)
                {
                    Opacity += 0.1;
                }
                else
                {
                    // Stopping here leaves the form fully visible. The timer is started again only
                    // by Closing.
                    m_clock.Stop();
                }
            }
            else
            {
                // Once Opacity is 0 this check fails and the close sequence below runs. The form
                // is never closed while it is still partly visible.
                if (Opacity > 0.0)
                {
                    Opacity -= 0.075;
                }
                else
                {
                    // The timer is stopped before Close so no further tick runs against a closing
                    // form.
                    m_clock.Stop();
                    // This must be set before Close. Otherwise Closing would treat the call as a
                    // new request, cancel it, and start another fade that never ends.
                    m_bForceClose = true;
                    // This raises Closing again. With the flag now set, that handler restores the
                    // saved DialogResult and lets the form close.
                    Close();

                    // Self-disposal happens only when the flag is set. By default the owner of the
                    // form still disposes it, which is the usual pattern after ShowDialog.
                    if (m_bDisposeAtEnd == true)
                    {
                        Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// This handles the form's Paint event; it is an overload of OnPaint, not an override. When
        /// the gradient is enabled, it fills a 50-pixel top band with one gradient brush and
        /// everything from y = 50 down with another. For a 300x400 form, the middle fill covers (0,
        /// 50, 300, 400) and the top fill covers (0, 0, 300, 50).
        /// </summary>
        private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                // The flag is false until InitializeDlgFormatting runs, so a form painted before
                // formatting gets only the normal background.
                if (bUseGradientDlgBackColor == true)
                {
                    // The back colour is set on every paint so the area outside the two filled
                    // rectangles matches the lighter end of the gradient pair.
                    BackColor = Color.FromArgb(219, 240, 255);

                    // The brush is shared and static, so the one from any earlier paint, on this
                    // form or another, is disposed before it is replaced.
                    if (brush0 != null)
                    {
                        brush0.Dispose();
                    }

                    // The brush rectangle starts at y = 50, matching the fill below. A 90-degree
                    // angle runs the gradient from top to bottom, from MiddleBarFromColor to
                    // MiddleBarToColor.
                    brush0 = new LinearGradientBrush(new Rectangle(0, 50, Size.Width, Size.Height), MiddleBarFromColor, MiddleBarToColor, 90f);
                    // These arrays set how colour intensity is spread along the brush. Both must
                    // have the same length, three entries here, for the Blend assignment.
                    float[] factors0 = { 0.0f, 1.2f, 2.5f};
                    float[] pos0 = { 0.0f, 1.3f, 1.0f };
                    Blend b0 = new Blend();
                    b0.Factors = factors0;
                    b0.Positions = pos0;
                    brush0.Blend = b0;

                    // The middle band is drawn first. Its height is the full form height, so it
                    // extends past the bottom edge; only the visible part shows.
                    e.Graphics.FillRectangle(brush0, 0, 50, Size.Width, Size.Height);

                    if (brush1 != null)
                    {
                        brush1.Dispose();
                    }

                    // The top band uses its own 50-pixel brush and the top bar colours, so it can
                    // differ from the middle band when the Set methods change either pair.
                    brush1 = new LinearGradientBrush(new Rectangle(0, 0, Size.Width, 50), TopBarFromColor, TopBarToColor, 90f);
                    float[] factors = { 0.0f, 1.3f, 2.5f};
                    float[] pos = { 0.0f, 1.3f, 1.0f };
                    Blend b = new Blend();
                    b.Factors = factors;
                    b.Positions = pos;
                    brush1.Blend = b;

                    // The top band is drawn last and covers exactly y = 0 to 50, right above the
                    // middle fill.
                    e.Graphics.FillRectangle(brush1, 0, 0, Size.Width, 50);
                }
            }
            catch (Exception WhatError)
            {
                // Paint errors are logged instead of shown, so a failing paint does not pop a
                // message box on every repaint. This call needs the shared logger to be assigned.
                this.LogEvent.LogError(WhatError);
            }
        }

        #endregion

        #region TransDialogProperties specific methods
        /// <summary>
        /// All six colour setters write static fields, so the change applies to every form's next
        /// paint. SetInternalParameters overwrites these colours each time a form is constructed.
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
        /// This is static, so it turns the fade on or off for all forms. It takes effect at the
        /// next Load or Closing.
        /// </summary>
        public void SetFadeInOutEffect(bool bVal)
        {
            bSetFadeInOutEffect = bVal;
        }

        /// <summary>
        /// These three setters write the same static fields as their matching b-properties. They
        /// exist as method-style alternatives and share the same process-wide effect.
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

        #endregion

        #region session operations status attributes
        /// <summary>
        /// Gets or sets the OperationStatus.
        /// </summary>
        /// <value>The OperationStatus.</value>
        public EPlexOperationsStatus OperationStatus
        {
            // This is a per-instance slot only: the class does not read it.
            get
            {
                return( m_OperationStatus );
            }
            set
            {
                m_OperationStatus = value;
            }
        }
        #endregion

        #region methods for balloon help window
        /// <summary>
        /// This builds a new balloon window with the fixed options below. It subscribes to the new
        /// window's Disposed event with itself, so each time the current balloon is disposed, a
        /// fresh one is created and stored in m_balloonHelp. That keeps the BalloonHelp property
        /// from holding a disposed window after the first one closes.
        /// </summary>
        public void RecreateBalloonHelp( object sender, EventArgs e )
        {
            m_balloonHelp = new BalloonHelp();
            // Hooking Disposed to this same method is what makes the replacement automatic. Each
            // new instance re-registers the handler, so the chain continues for as long as
            // balloons are disposed.
            m_balloonHelp.Disposed += new System.EventHandler( this.RecreateBalloonHelp );
            m_balloonHelp.ShowCloseButton = true;
            m_balloonHelp.Icon = SystemIcons.Information;
            m_balloonHelp.CloseOnDeactivate = true;
            m_balloonHelp.CloseOnMouseMove = false;
            m_balloonHelp.CloseOnMouseClick = false;
            m_balloonHelp.CloseOnKeyPress = false;
            m_balloonHelp.EnableTimeout = true;
            // The balloon closes on deactivation or when the timeout expires. It ignores mouse
            // movement, mouse clicks and key presses, and it shows a close button.
            m_balloonHelp.Timeout = 5000;
        }

        /// <summary>
        /// Gets or sets the BalloonHelp.
        /// </summary>
        /// <value>The BalloonHelp.</value>
        public BalloonHelp BalloonHelp
        {
            // A value set here replaces the auto-recreated instance. It takes part in the recreate
            // chain only if its own Disposed event was hooked to RecreateBalloonHelp.
            get
            {
                return( m_balloonHelp );
            }
            set
            {
                m_balloonHelp = value;
            }
        }
        #endregion

        #region unpersisted changes

        /// <summary>
        /// Gets or sets the DataChanged.
        /// </summary>
        /// <value>The DataChanged.</value>
        protected bool DataChanged
        {
            // This is protected, so only derived forms can change it. None of the dirty-check
            // helpers here include it.
            get
            {
                return( m_DataChanged );
            }
            set
            {
                m_DataChanged = value;
            }
        }

        #endregion

        #region methods to get a string depending actual language
        protected string GetString(string token)
        {
            // This looks up the token in the shared tool singleton, using the static session's
            // language. The session must not be null; the constructor creates one if none exists.
            return CEPLEXTools.Instance.GetResourceString(token, SessionAuthenticationInfo.Language);
        }
        #endregion

        #region methods for dlg formatting
        /// <summary>
        /// Function to initialize all controls in the form, so they will be shown with default values for:
        /// form background color, label style and form background image.
        /// </summary>
        /// <param name="inForm"></param>
        protected void InitializeDlgFormatting(ACSEPlexBaseForm inForm)
        {
            // This applies the style fields to the form and to the controls in it. Matching uses
            // the exact runtime type name, so a subclass of Label or Button is not styled. Only
            // direct children, children of a Grouper, and children of a Grouper inside a Grouper
            // are reached. In the base constructor this runs before any derived constructor adds
            // its controls, so a derived form must call it again afterwards to style its own
            // controls.
            bUseGradientDlgBackColor = true;
            Type t;
            // The foreach variable and inForm.Controls[i] refer to the same control only because i
            // is increased once per iteration and the collection is not changed during the loop.
            int i = 0;

            try
            {
                int iGroupIndex;
                Type gt;
                int iInnerGroupIndex;
                Type igt;

                // Layout is suspended so that many property changes cause a single layout pass
                // when ResumeLayout runs at the end.
                inForm.SuspendLayout();

                // configure the form
                inForm.BackColor = FrmBackColor;
                // Fore colour is not applied at form level; FrmForeColor is filled in but never
                // assigned here.
                inForm.Font = FrmFont;
                inForm.FormBorderStyle = FrmBorderStyle;
                inForm.StartPosition = FrmStartPos;
                // These lock the dialog shape: no maximise, minimise or icon, no taskbar entry,
                // and with the 0x0 sizes, no min or max size limits.
                inForm.MaximizeBox = false;
                inForm.MinimizeBox = false;
                inForm.ShowIcon = false;
                inForm.MaximumSize = ZeroSize;
                inForm.MinimumSize = ZeroSize;
                inForm.ShowInTaskbar = false;

                // loop thru the rest of the controls in the form
                foreach( Control ctrl in inForm.Controls )
                {
                    // GetType returns the runtime type, so the switch below compares full names
                    // such as System.Windows.Forms.Label exactly.
                    t = ctrl.GetType();

                    // Control types not listed fall through without any change, keeping their
                    // designer settings.
                    switch (t.FullName)
                    {
                        case "System.Windows.Forms.Label":
                            #region set controls for System.Windows.Forms.Label
                            switch (ctrl.Name)
                            {
                                case "labelTitle":
                                    // labelTitle gets the title style only at form level. Inside a
                                    // Grouper there is no labelTitle case, so a label with that
                                    // name there falls to the standard style.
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
                                    // The prefix tests run in order and the first match wins. For
                                    // example, "labelInfoName" takes the info style, and
                                    // "labelLargerInfo2" takes the larger-info style because it
                                    // does not start with "labelInfo". Any other label name gets
                                    // the standard style.
                                    if (ctrl.Name.StartsWith("labelApplicationName"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelApplicationNameBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelApplicationNameForeColor;
                                        inForm.Controls[i].Font = InfoLabelApplicationNameFont;
                                    }
                                    else if (ctrl.Name.StartsWith("labelCopyright"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelCopyrightBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelCopyrightForeColor;
                                        inForm.Controls[i].Font = InfoLabelCopyrightFont;
                                    }
                                    else if (ctrl.Name.StartsWith("labelInfo"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelForeColor;
                                        inForm.Controls[i].Font = InfoLabelFont;
                                    }
                                    else if (ctrl.Name.StartsWith("labelLargerInfo"))
                                    {
                                        inForm.Controls[i].BackColor = InfoLabelLargerBackColor;
                                        inForm.Controls[i].ForeColor = InfoLabelLargerForeColor;
                                        inForm.Controls[i].Font = InfoLabelLargerFont;
                                    }
                                    else if (ctrl.Name.StartsWith("labelColor"))
                                    {
                                        inForm.Controls[i].BackColor = StandardLabelBackColor;
                                        inForm.Controls[i].ForeColor = StandardLabelForeColor;
                                        inForm.Controls[i].Font = StandardLabelFont;
                                    }
                                    else if (ctrl.Name.StartsWith("labelSmall"))
                                    {
                                        inForm.Controls[i].BackColor = SmallLabelBackColor;
                                        inForm.Controls[i].ForeColor = SmallLabelForeColor;
                                        inForm.Controls[i].Font = SmallLabelFont;
                                    }
                                    else if (ctrl.Name.StartsWith("labelBold"))
                                    {
                                        inForm.Controls[i].BackColor = BoldLabelBackColor;
                                        inForm.Controls[i].ForeColor = BoldLabelForeColor;
                                        inForm.Controls[i].Font = BoldLabelFont;
                                    }
                                    else
                                    {
                                        inForm.Controls[i].BackColor = StandardLabelBackColor;
                                        inForm.Controls[i].ForeColor = StandardLabelForeColor;
                                        inForm.Controls[i].Font = StandardLabelFont;
                                    }
                                    break;
                            }
                            break;
                            #endregion
                        case "System.Windows.Forms.Button":
                            #region set controls for System.Windows.Forms.Button
                            // The button's DialogResult is set to None, so clicking a button never
                            // closes the dialog by itself. Each button's handler must set the
                            // result or close the form itself.
                            inForm.Controls[i].BackColor = ButtonBackColor;
                            ((Button)inForm.Controls[i]).DialogResult = DialogResult.None;

                            break;
                            #endregion
                        // Only text, check box and radio button Symelor controls get colours and
                        // fonts. Combo boxes only have their drop-down style changed.
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                            #region set controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox
                            inForm.Controls[i].BackColor = TextBoxBackColor;
                            inForm.Controls[i].ForeColor = TextBoxForeColor;
                            inForm.Controls[i].Font = TextBoxFont;

                            break;
                            #endregion
                        // DropDownList stops the user typing free text; only list items can be
                        // chosen.
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                            ((SymelorComboBox)inForm.Controls[i]).DropDownStyle = ComboBoxStyle.DropDownList;
                            break;
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                            #region set controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox
                            inForm.Controls[i].BackColor = CheckBoxBackColor;
                            inForm.Controls[i].ForeColor = CheckBoxForeColor;
                            inForm.Controls[i].Font = CheckBoxFont;

                            break;
                            #endregion
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                            #region set controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton
                            inForm.Controls[i].BackColor = RadioBackColor;
                            inForm.Controls[i].ForeColor = RadioForeColor;
                            inForm.Controls[i].Font = RadioFont;

                            break;
                            #endregion
                        case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                            #region set controls for EVVETIA.GEN.PLayer.FormsUIComponents.Grouper
                            // Grouper frames get the shared border, shadow, corner and gradient
                            // settings, and then their own children are styled with the same rules
                            // as the form level.
                            Grouper groupBox = (Grouper)inForm.Controls[i];

                            // configure the group box
                            groupBox.BackgroundColor = GrouperBackgroundColor;
                            groupBox.BackgroundGradientColor = GrouperBackgroundGradientColor;
                            groupBox.BackgroundGradientMode = GrouperBackgroundGradientMode;
                            groupBox.BorderColor = GrouperBorderColor;
                            groupBox.BorderThickness = GrouperBorderThickness;
                            groupBox.CustomGroupBoxColor = GrouperCustomGroupBoxColor;
                            groupBox.RoundCorners = GrouperRoundCorner;
                            groupBox.ShadowColor = GrouperShadowColor;
                            groupBox.ShadowThickness = GrouperShadowThickness;

                            #region loop thru group box controls and configure them

                            // Children of a Grouper are reached by index. Their own children are
                            // handled only when they are Groupers, and only one more level deep.
                            for (iGroupIndex = 0; iGroupIndex < groupBox.Controls.Count; iGroupIndex++)
                            {
                                gt = groupBox.Controls[iGroupIndex].GetType();

                                switch (gt.FullName)
                                {
                                    case "System.Windows.Forms.Label":
                                        #region set controls for System.Windows.Forms.Label
                                        // This label switch matches labelNote and
                                        // labelShowDescription only. The prefix rules that follow
                                        // are the same as at form level.
                                        switch (groupBox.Controls[iGroupIndex].Name)
                                        {
                                            case "labelNote":
                                                groupBox.Controls[iGroupIndex].BackColor = NoteLabelBackColor;
                                                groupBox.Controls[iGroupIndex].ForeColor = NoteLabelForeColor;
                                                groupBox.Controls[iGroupIndex].Font = NoteLabelFont;
                                                break;
                                            case "labelShowDescription":
                                                groupBox.Controls[iGroupIndex].BackColor = ShowDescriptionLabelBackColor;
                                                groupBox.Controls[iGroupIndex].ForeColor = ShowDescriptionLabelForeColor;
                                                groupBox.Controls[iGroupIndex].Font = ShowDescriptionLabelFont;
                                                break;
                                            default:
                                                if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelApplicationName"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = InfoLabelApplicationNameBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = InfoLabelApplicationNameForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = InfoLabelApplicationNameFont;
                                                }
                                                else if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelCopyright"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = InfoLabelCopyrightBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = InfoLabelCopyrightForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = InfoLabelCopyrightFont;
                                                }
                                                else if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelInfo"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = InfoLabelBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = InfoLabelForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = InfoLabelFont;
                                                }
                                                else if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelLargerInfo"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = InfoLabelLargerBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = InfoLabelLargerForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = InfoLabelLargerFont;
                                                }
                                                else if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelColor"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = StandardLabelBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = StandardLabelForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = StandardLabelFont;
                                                }
                                                else if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelSmall"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = SmallLabelBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = SmallLabelForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = SmallLabelFont;
                                                }
                                                else if (groupBox.Controls[iGroupIndex].Name.StartsWith("labelBold"))
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = BoldLabelBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = BoldLabelForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = BoldLabelFont;
                                                }
                                                else
                                                {
                                                    groupBox.Controls[iGroupIndex].BackColor = StandardLabelBackColor;
                                                    groupBox.Controls[iGroupIndex].ForeColor = StandardLabelForeColor;
                                                    groupBox.Controls[iGroupIndex].Font = StandardLabelFont;
                                                }
                                                break;
                                        }
                                        break;

                                        #endregion
                                    case "System.Windows.Forms.Button":
                                        #region set controls for System.Windows.Forms.Button
                                        groupBox.Controls[iGroupIndex].BackColor = ButtonBackColor;
                                        ((Button)groupBox.Controls[iGroupIndex]).DialogResult = DialogResult.None;

                                        break;
                                        #endregion
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                        #region set controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox
                                        groupBox.Controls[iGroupIndex].BackColor = TextBoxBackColor;
                                        groupBox.Controls[iGroupIndex].ForeColor = TextBoxForeColor;
                                        groupBox.Controls[iGroupIndex].Font = TextBoxFont;

                                        break;
                                        #endregion
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                        #region Set controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox
                                        ((SymelorComboBox)groupBox.Controls[iGroupIndex]).DropDownStyle = ComboBoxStyle.DropDownList;
                                        break;
                                        #endregion
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                        #region set controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox
                                        groupBox.Controls[iGroupIndex].BackColor = CheckBoxBackColor;
                                        groupBox.Controls[iGroupIndex].ForeColor = CheckBoxForeColor;
                                        groupBox.Controls[iGroupIndex].Font = CheckBoxFont;

                                        break;
                                        #endregion
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                        #region configure controls for EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton
                                        groupBox.Controls[iGroupIndex].BackColor = RadioBackColor;
                                        groupBox.Controls[iGroupIndex].ForeColor = RadioForeColor;
                                        groupBox.Controls[iGroupIndex].Font = RadioFont;

                                        break;
                                        #endregion
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                        #region set controls for a EVVETIA.GEN.PLayer.FormsUIComponents.Grouper inside the group box
                                        // A Grouper nested in a Grouper gets the same frame
                                        // settings. Its children are styled below, but a Grouper
                                        // nested a third level down would be left as designed.
                                        Grouper innerGroupBox = (Grouper)groupBox.Controls[iGroupIndex];

                                        // configure the inner group box
                                        innerGroupBox.BackgroundColor = GrouperBackgroundColor;
                                        innerGroupBox.BackgroundGradientColor = GrouperBackgroundGradientColor;
                                        innerGroupBox.BackgroundGradientMode = GrouperBackgroundGradientMode;
                                        innerGroupBox.BorderColor = GrouperBorderColor;
                                        innerGroupBox.BorderThickness = GrouperBorderThickness;
                                        innerGroupBox.CustomGroupBoxColor = GrouperCustomGroupBoxColor;
                                        innerGroupBox.RoundCorners = GrouperRoundCorner;
                                        innerGroupBox.ShadowColor = GrouperShadowColor;
                                        innerGroupBox.ShadowThickness = GrouperShadowThickness;

                                        // loop thru inner group box controls and configure them
                                        for (iInnerGroupIndex = 0; iInnerGroupIndex < innerGroupBox.Controls.Count; iInnerGroupIndex++)
                                        {
                                            // This inner pass has the same type and name rules as
                                            // the outer passes, without the region markers.
                                            igt = innerGroupBox.Controls[iInnerGroupIndex].GetType();

                                            switch (igt.FullName)
                                            {
                                                case "System.Windows.Forms.Label":
                                                    switch (innerGroupBox.Controls[iInnerGroupIndex].Name)
                                                    {
                                                        case "labelNote":
                                                            innerGroupBox.Controls[iInnerGroupIndex].BackColor = NoteLabelBackColor;
                                                            innerGroupBox.Controls[iInnerGroupIndex].ForeColor = NoteLabelForeColor;
                                                            innerGroupBox.Controls[iInnerGroupIndex].Font = NoteLabelFont;
                                                            break;
                                                        case "labelShowDescription":
                                                            innerGroupBox.Controls[iInnerGroupIndex].BackColor = ShowDescriptionLabelBackColor;
                                                            innerGroupBox.Controls[iInnerGroupIndex].ForeColor = ShowDescriptionLabelForeColor;
                                                            innerGroupBox.Controls[iInnerGroupIndex].Font = ShowDescriptionLabelFont;
                                                            break;
                                                        default:
                                                            if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelApplicationName"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = InfoLabelApplicationNameBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = InfoLabelApplicationNameForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = InfoLabelApplicationNameFont;
                                                            }
                                                            else if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelCopyright"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = InfoLabelCopyrightBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = InfoLabelCopyrightForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = InfoLabelCopyrightFont;
                                                            }
                                                            else if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelInfo"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = InfoLabelBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = InfoLabelForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = InfoLabelFont;
                                                            }
                                                            else if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelLargerInfo"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = InfoLabelLargerBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = InfoLabelLargerForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = InfoLabelLargerFont;
                                                            }
                                                            else if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelColor"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = StandardLabelBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = StandardLabelForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = StandardLabelFont;
                                                            }
                                                            else if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelSmall"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = SmallLabelBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = SmallLabelForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = SmallLabelFont;
                                                            }
                                                            else if (innerGroupBox.Controls[iInnerGroupIndex].Name.StartsWith("labelBold"))
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = BoldLabelBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = BoldLabelForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = BoldLabelFont;
                                                            }
                                                            else
                                                            {
                                                                innerGroupBox.Controls[iInnerGroupIndex].BackColor = StandardLabelBackColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].ForeColor = StandardLabelForeColor;
                                                                innerGroupBox.Controls[iInnerGroupIndex].Font = StandardLabelFont;
                                                            }
                                                            break;
                                                    }
                                                    break;
                                                case "System.Windows.Forms.Button":
                                                    innerGroupBox.Controls[iInnerGroupIndex].BackColor = ButtonBackColor;
                                                    ((Button)innerGroupBox.Controls[iInnerGroupIndex]).DialogResult = DialogResult.None;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                    innerGroupBox.Controls[iInnerGroupIndex].BackColor = TextBoxBackColor;
                                                    innerGroupBox.Controls[iInnerGroupIndex].ForeColor = TextBoxForeColor;
                                                    innerGroupBox.Controls[iInnerGroupIndex].Font = TextBoxFont;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                    ((SymelorComboBox)innerGroupBox.Controls[iInnerGroupIndex]).DropDownStyle = ComboBoxStyle.DropDownList;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                    innerGroupBox.Controls[iInnerGroupIndex].BackColor = CheckBoxBackColor;
                                                    innerGroupBox.Controls[iInnerGroupIndex].ForeColor = CheckBoxForeColor;
                                                    innerGroupBox.Controls[iInnerGroupIndex].Font = CheckBoxFont;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                    innerGroupBox.Controls[iInnerGroupIndex].BackColor = RadioBackColor;
                                                    innerGroupBox.Controls[iInnerGroupIndex].ForeColor = RadioForeColor;
                                                    innerGroupBox.Controls[iInnerGroupIndex].Font = RadioFont;
                                                    break;
                                            }
                                        }
                                        break;
                                        #endregion
                                }
                            }
                            #endregion
                            break;

                            #endregion
                    }

                    // increment to next index
                    i++;
                }

                // This resumes the layout suspended at the start and applies all the property
                // changes together.
                inForm.ResumeLayout();
            }
            catch (Exception e)
            {
                // Any exception during formatting stops the pass at that control and is shown to
                // the user through the message box, together with its message text.
                this.KMessageBox.Show("message = " + e.Message, EPlexMessageTypes.ERROR);
            }
        }

        /// <summary>
        /// Function to check if some dirty attribute was set in form elements or any of the EVVETIA.GEN.PLayer.FormsUIComponents.SymelorControls
        /// </summary>
        /// <param name="inForm"></param>
        ///<returns>bool</returns>
        protected bool CheckForDirtyFlag(ACSEPlexBaseForm inForm)
        {
            // This returns true if the form's own flag is set or if any supported Symelor control
            // reports IsDirty. Example: with the form clean and a Grouper holding a SymelorTextBox
            // whose IsDirty is true, the Grouper branch finds it and the result is true. The scan
            // keeps going after a hit. An exception shows an error box and returns whatever was
            // found up to that point.
            bool bValue = false;
            Type t;
            int i = 0;

            try
            {
                // A dirty form flag short-circuits the check, and no control is visited.
                if (inForm.IsDirty == true)
                {
                    bValue = true;
                }
                else
                {
                    int iGroupIndex;
                    Type gt;
                    int iInnerGroupIndex;
                    Type igt;

                    // Controls are visited at the same three depths as the formatting pass: form,
                    // Grouper, and Grouper inside a Grouper.
                    foreach (Control ctrl in inForm.Controls)
                    {
                        t = ctrl.GetType();

                        // Matching is by exact runtime type name, so a control derived from one of
                        // these Symelor types is not checked. SymelorListBox is not in this list.
                        switch (t.FullName)
                        {
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                // The cast goes through inForm.Controls[i], which is the same
                                // control as the foreach variable because i advances once per
                                // iteration.
                                if (((SymelorCheckBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                if (((SymelorComboBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                if (((SymelorDateTimePicker)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                if (((SymelorListView)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                if (((SymelorNumericUpDown)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                if (((SymelorRadioButton)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                if (((SymelorTextBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                if (((SymelorCheckedListBox)inForm.Controls[i]).IsDirty == true)
                                {
                                    bValue = true;
                                }
                                break;
                            case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                // A Grouper adds no flag of its own; only the Symelor controls
                                // inside it count.
                                Grouper groupBox = (Grouper)inForm.Controls[i];

                                for (iGroupIndex = 0; iGroupIndex < groupBox.Controls.Count; iGroupIndex++)
                                {
                                    gt = groupBox.Controls[iGroupIndex].GetType();

                                    switch (gt.FullName)
                                    {
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                            if (((SymelorCheckBox)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                            if (((SymelorComboBox)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                            if (((SymelorDateTimePicker)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                            if (((SymelorListView)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                            if (((SymelorNumericUpDown)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                            if (((SymelorRadioButton)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                            if (((SymelorTextBox)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                            if (((SymelorCheckedListBox)groupBox.Controls[iGroupIndex]).IsDirty == true)
                                            {
                                                bValue = true;
                                            }
                                            break;
                                        case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                            // The inner Grouper loop is the deepest level.
                                            // Controls nested below it are not inspected.
                                            Grouper innerGroupBox = (Grouper)groupBox.Controls[iGroupIndex];

                                            for (iInnerGroupIndex = 0; iInnerGroupIndex < innerGroupBox.Controls.Count; iInnerGroupIndex++)
                                            {
                                                igt = innerGroupBox.Controls[iInnerGroupIndex].GetType();

                                                switch (igt.FullName)
                                                {
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                        if (((SymelorCheckBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                        if (((SymelorComboBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                                        if (((SymelorDateTimePicker)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                                        if (((SymelorListView)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                                        if (((SymelorNumericUpDown)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                        if (((SymelorRadioButton)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                        if (((SymelorTextBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                                        if (((SymelorCheckedListBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty == true)
                                                        {
                                                            bValue = true;
                                                        }
                                                        break;
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                        }

                        // increment to next index
                        i++;
                    } // end of foreach loop
                }
            }
            catch (Exception e)
            {
                this.KMessageBox.Show("message = " + e.Message, EPlexMessageTypes.ERROR);
            }
            // If nothing was found, or an exception occurred before a hit, the result is false.
            return (bValue);
        }

        /// <summary>
        /// Function to reset Dirty attribute in the form and its controls.
        /// </summary>
        /// <param name="inForm"></param>
        protected void ResetDirtyFlag(ACSEPlexBaseForm inForm)
        {
            // This clears the form flag and the IsDirty flag of each supported Symelor control at
            // the same three depths as the check. Calling it after a successful save makes
            // CheckForDirtyFlag return false until the user edits again.
            Type t;
            int i = 0;

            try
            {
                // The form flag is cleared first, so it is reset even if the control walk below
                // throws.
                inForm.IsDirty = false;

                int iGroupIndex;
                Type gt;
                int iInnerGroupIndex;
                Type igt;

                // This covers the same types and depths as the dirty check and adds
                // SymelorListBox. Controls it cannot reach keep their flags.
                foreach (Control ctrl in inForm.Controls)
                {
                    t = ctrl.GetType();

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
                            // Grouper children are reset using the same type list as the top
                            // level, including SymelorListBox.
                            Grouper groupBox = (Grouper)inForm.Controls[i];

                            for (iGroupIndex = 0; iGroupIndex < groupBox.Controls.Count; iGroupIndex++)
                            {
                                gt = groupBox.Controls[iGroupIndex].GetType();

                                switch (gt.FullName)
                                {
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                        ((SymelorCheckBox)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                        ((SymelorComboBox)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                        ((SymelorDateTimePicker)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListBox":
                                        ((SymelorListBox)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                        ((SymelorListView)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                        ((SymelorNumericUpDown)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                        ((SymelorRadioButton)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                        ((SymelorTextBox)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                        ((SymelorCheckedListBox)groupBox.Controls[iGroupIndex]).IsDirty = false;
                                        break;
                                    case "EVVETIA.GEN.PLayer.FormsUIComponents.Grouper":
                                        Grouper innerGroupBox = (Grouper)groupBox.Controls[iGroupIndex];

                                        for (iInnerGroupIndex = 0; iInnerGroupIndex < innerGroupBox.Controls.Count; iInnerGroupIndex++)
                                        {
                                            igt = innerGroupBox.Controls[iInnerGroupIndex].GetType();

                                            switch (igt.FullName)
                                            {
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckBox":
                                                    ((SymelorCheckBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorComboBox":
                                                    ((SymelorComboBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorDateTimePicker":
                                                    ((SymelorDateTimePicker)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListBox":
                                                    ((SymelorListBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorListView":
                                                    ((SymelorListView)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorNumericUpDown":
                                                    ((SymelorNumericUpDown)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorRadioButton":
                                                    ((SymelorRadioButton)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorTextBox":
                                                    ((SymelorTextBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                                case "EVVETIA.GEN.PLayer.FormsUIComponents.SymelorCheckedListBox":
                                                    ((SymelorCheckedListBox)innerGroupBox.Controls[iInnerGroupIndex]).IsDirty = false;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                            }
                            break;
                    }

                    // increment to next index
                    i++;
                }
            }
            catch (Exception e)
            {
                this.KMessageBox.Show("message = " + e.Message, EPlexMessageTypes.ERROR);
            }
        }
        #endregion

        #region methods to open a message box for informing or asking a question

        /// <summary>
        /// Function to show a message box asking if the user want to save changes or not depending of the MessageType scenario.
        /// </summary>
        protected bool AskForSaving(string sMesg, EPlexMessageTypes QuestionType)
        {
            // This builds a save prompt and returns true for Yes and false for No. Any other
            // result leaves the default of true. Example: sMesg "Name changed" with
            // QUESTION_QUIT_SAVE shows "Name changed", a line break, then "Do you want to save the
            // changes before closing?". The message must not be null, since Equals is called on
            // it.
            bool bValue = true;

            string sFullMessage = string.Empty;

            string sLocMessage = string.Empty;

            // For any question type other than the two handled here, the prompt text stays empty,
            // so only sMesg, or an empty box, is shown.
            switch(QuestionType)
            {
                case EPlexMessageTypes.QUESTION_DO_SAVE:
                    sLocMessage = m_sDoSaveQuestion;
                    break;
                case EPlexMessageTypes.QUESTION_QUIT_SAVE:
                    sLocMessage = m_sQuitSaveQuestion;
                    break;
            }

            // An empty caller message shows the fixed question alone, with no leading blank line.
            if (sMesg.Equals(string.Empty))
            {
                sFullMessage = sLocMessage;
            }
            else
            {
                // CR LF puts the caller's text on its own line above the question.
                sFullMessage = sMesg + "\r\n" + sLocMessage;
            }

            // Only Yes and No are offered. The switch below maps them to true and false.
            DialogResult RetVal = this.KMessageBox.Show(sFullMessage, MessageBoxButtons.YesNo);

            // A result other than Yes or No keeps bValue at its initial true.
            switch (RetVal)
            {
                    //  if user wants to save
                case DialogResult.Yes:
                    bValue = true;
                    break;
                    //  if user does not want to save
                case DialogResult.No:
                    bValue = false;
                    break;
            }

            return (bValue);
        }

        /// <summary>
        /// Function to show a message box asking for a question.
        /// </summary>
        protected DialogResult AskQuestion(string sQuestion)
        {
            // This shows a Yes/No question and returns the raw DialogResult, so the caller must
            // compare it with DialogResult.Yes itself.
            DialogResult RetVal = DialogResult.None;

            // The answer is read before the box is disposed and replaced below. The returned value
            // does not depend on the box after this call.
            RetVal = this.KMessageBox.Show(sQuestion, MessageBoxButtons.YesNo);
            // The message box is disposed after every question and replaced with a new instance
            // for later calls through KMessageBox.
            this.KMessageBox.Dispose();
            this.KMessageBox = new ACSNetEPlexMessageBox();

            // This blocks the calling thread for 50 milliseconds before returning, on the UI
            // thread if called from a handler.
            Thread.Sleep(50);

            return (RetVal);
        }

        /// <summary>
        /// Function to show a message box informing that some operation has been successfully.
        /// </summary>
        protected void ShowSuccessMessage()
        {
            // This always shows the fixed saved-changes text, so it fits only save operations.
            this.KMessageBox.Show(SAVE_SUCCESS, EPlexMessageTypes.INFORMATION);
        }

        /// <summary>
        /// Function to show a message box informing that some operation has been failed.
        /// </summary>
        protected void ShowFatalErrorMessage()
        {
            // This shows a fixed generic error that points the user to the event log. No detail
            // from the caller is included.
            this.KMessageBox.Show(FATAL_ERROR, EPlexMessageTypes.ERROR);
        }

        /// <summary>
        /// Function to show a message box informing that some operation has been failed with some specific message.
        /// </summary>
        protected void ShowFailedOperationMessage(string sMesg)
        {
            // The caller's text follows "Operation failed." on a new line. For example, "timeout"
            // is shown as "Operation failed." and then "timeout".
            this.KMessageBox.Show(OPERATION_FAILED + sMesg, EPlexMessageTypes.ERROR);
        }

        /// <summary>
        /// Function to show a message box informing that some operation has been failed with some specific message.
        /// </summary>
        protected void ShowErrorMessage(string sMesg)
        {
            // Error, info and warning helpers show the caller's text unchanged. The only
            // difference is the message type passed to the box.
            this.KMessageBox.Show(sMesg, EPlexMessageTypes.ERROR);
        }

        /// <summary>
        /// Function to show a message box informing with some information message.
        /// </summary>
        protected void ShowInfoMessage(string sMesg)
        {
            this.KMessageBox.Show(sMesg, EPlexMessageTypes.INFORMATION);
        }

        /// <summary>
        /// Function to show a message box informing with some warning message.
        /// </summary>
        protected void ShowWarningMessage(string sMesg)
        {
            this.KMessageBox.Show(sMesg, EPlexMessageTypes.WARNING);
        }
        #endregion
        #region format parameters for the backImage, colors and fonts
                /// <summary>
        /// Function to set the parameters that will be the right ones in order
        /// to set color to the backImage, fore and back color to controls
        /// have that feature in the class for each cards families.
        /// </summary>
        public void SetInternalParameters() 
        {
            //  default colors & fonts for the form & controls
            ZeroSize                        = new Size(0, 0);
            // All style fields are reset to fixed defaults each time this runs. Only the
            // info-label fonts, the tool bar colour and the shared gradient pairs depend on the
            // static application type. It must run before InitializeDlgFormatting, which reads
            // every one of these fields.
            FrmBorderStyle                  = FormBorderStyle.FixedDialog;
            FrmStartPos                     = FormStartPosition.CenterParent;
            // The form's back colour is set here but is replaced on every paint once the gradient
            // is enabled, because OnPaint sets BackColor again.
            FrmBackColor                    = Color.Silver;
            FrmForeColor                    = SystemColors.ControlText;
            // Each call creates new Font objects. Calling this again after formatting does not
            // restyle controls until InitializeDlgFormatting runs again.
            FrmFont                         = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            TitleLabelBackColor             = Color.Transparent;
            TitleLabelForeColor             = Color.DarkBlue;
            TitleLabelFont                  = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

            ShowDescriptionLabelBackColor   = Color.Transparent;
            ShowDescriptionLabelForeColor   = SystemColors.ControlText;
            ShowDescriptionLabelFont        = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            NoteLabelBackColor              = Color.Transparent;
            NoteLabelForeColor              = SystemColors.ControlText;
            NoteLabelFont                   = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

            StandardLabelBackColor          = Color.Transparent;
            StandardLabelForeColor          = SystemColors.ControlText;
            StandardLabelFont               = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            SmallLabelBackColor             = Color.Transparent;
            SmallLabelForeColor             = SystemColors.ControlText;
            SmallLabelFont                  = new Font("Microsoft Sans Serif", 7, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            // The application type selects the colour set. Because the constructor has just set it
            // to APP_MANAGER, a freshly built form takes the second branch. The first branch
            // applies only when this method is called again after eAppType is changed.
            if (m_eAppType == EPlexApplicationTypes.APP_BADGING)
            {
                //      CMS Colors
                InfoLabelBackColor = Color.Transparent;
                InfoLabelForeColor = Color.DarkBlue;
                InfoLabelFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

                InfoLabelLargerBackColor = Color.Transparent;
                InfoLabelLargerForeColor = Color.DarkBlue;
                InfoLabelLargerFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

                MainToolBarBackColor = Color.LightSkyBlue;

                // This chained assignment sets the Grouper background and the three static From
                // colours to the same value in one statement. That overwrites any earlier
                // SetTopBarFromColor-style change for all forms.
                BottomBarFromColor = GrouperBackgroundColor = TopBarFromColor = MiddleBarFromColor = Color.FromArgb(160, 199, 236);

                // The matching To colours are set the same way. With this chain, the gradient and
                // Grouper ends stay in step for the chosen application type.
                BottomBarToColor = GrouperBackgroundGradientColor = TopBarToColor = MiddleBarToColor = Color.FromArgb(219, 240, 255);
            }
            else if (m_eAppType == EPlexApplicationTypes.APP_MANAGER)
            {
                //      CMU Colors
                InfoLabelBackColor              = Color.Transparent;
                InfoLabelForeColor              = Color.DarkBlue;
                InfoLabelFont                   = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

                InfoLabelLargerBackColor        = Color.Transparent;
                InfoLabelLargerForeColor        = Color.DarkBlue;
                InfoLabelLargerFont             = new Font("Microsoft Sans Serif", 8, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

                MainToolBarBackColor            = Color.LightSkyBlue;

                BottomBarFromColor = GrouperBackgroundColor = TopBarFromColor = MiddleBarFromColor = Color.FromArgb(160, 199, 236);

                BottomBarToColor = GrouperBackgroundGradientColor = TopBarToColor = MiddleBarToColor = Color.FromArgb(219, 240, 255);
            }
            else
            {
                // Any other application type leaves the info-label fields and gradient colours
                // unchanged and writes an error through the shared logger, which must already be
                // assigned.
                LogEvent.LogError("Invalid application type");
            }

            BoldLabelBackColor              = Color.Transparent;
            BoldLabelForeColor              = SystemColors.ControlText;
            BoldLabelFont                   = new Font("Microsoft Sans Serif", 8, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

            InfoLabelApplicationNameBackColor = Color.Transparent;
            InfoLabelApplicationNameForeColor = Color.DarkBlue;
            InfoLabelApplicationNameFont      = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));

            InfoLabelCopyrightBackColor       = Color.Transparent;
            InfoLabelCopyrightForeColor       = Color.DarkBlue;
            InfoLabelCopyrightFont            = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            TextBoxBackColor                = SystemColors.Window;
            TextBoxForeColor                = SystemColors.WindowText;
            TextBoxFont                     = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            // Buttons get a transparent back colour so the painted gradient shows behind them.
            ButtonBackColor                 = Color.Transparent;

            // These Grouper settings are the same for every application type. Only the background
            // colour pair comes from the branch above.
            GrouperBackgroundGradientMode   = Grouper.GroupBoxGradientMode.Vertical;
            GrouperBorderColor              = Color.DarkGray;
            GrouperBorderThickness          = 1;
            GrouperCustomGroupBoxColor      = Color.White;
            // Corner radius 10 and shadow thickness 3 are passed to each styled Grouper unchanged.
            GrouperRoundCorner              = 10;
            GrouperShadowColor              = Color.DarkGray;
            GrouperShadowThickness          = 3;

            CheckBoxBackColor               = Color.Transparent;
            CheckBoxForeColor               = Color.Black;
            CheckBoxFont                    = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            RadioBackColor                  = Color.Transparent;
            RadioForeColor                  = Color.Black;
            RadioFont                       = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
        }
        #endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed parts are released only when called with disposing set to true. The base
			// class release always runs last.
			if( disposing )
			{
				if(components != null)
				{
					// Disposing the container also disposes m_clock, because the timer was created
					// inside it.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        
        /// <summary>
        /// This single timer drives both fades. Load and Closing start it, and Animate stops it.
        /// </summary>
        private System.Windows.Forms.Timer m_clock;
        /// <summary>
        /// This container owns the timer. Dispose releases it.
        /// </summary>
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// This sets the base look and creates the container and timer. It also hooks Paint to the
        /// gradient painter, Tick to Animate, and Load and Closing to the fade handlers. The
        /// constructor calls it before anything that depends on these hooks.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ACSEPlexBaseForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ACSEPlexBaseForm";
            this.ShowIcon = false;
            this.Text = "ACSEPlexBaseForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.components = new System.ComponentModel.Container();
            this.m_clock = new System.Windows.Forms.Timer(components);
            this.m_clock.Interval = 1;
            this.m_clock.Tick += new System.EventHandler(Animate);
            this.Load += new System.EventHandler( this.TransDialog_Load );
            this.Closing += new System.ComponentModel.CancelEventHandler( this.TransDialog_Closing );
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
	}
}
