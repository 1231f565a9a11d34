using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

using DraleLia.Common.UI;
using DraleLia.Resources;

namespace DraleLia.Effects.Equations {
/// <summary>
/// The dialog for the equation plugin.
/// </summary>
public class EquationsConfigDialog : PaintDotNet.Effects.EffectConfigDialog {
	#region Constant Values
			/// <summary>
			/// Heights of the equation group box for the polar, parametric and normal tabs.
			/// TabChanged applies the one for the active tab, so the polar tab's extra rows fit.
			/// </summary>
			private const int GROUPBOXHEIGHT3 = 308;
			private const int GROUPBOXHEIGHT2 = 278;
			private const int GROUPBOXHEIGHT1 = 251;
	#endregion

	#region Fields
			/// <summary>
			/// A single code provider is reused by every Build call.
			/// </summary>
			private CSharpCodeProvider cscp = new CSharpCodeProvider();

			/// <summary>
			/// Set up once in the constructor. Every compile reuses it with the same references and
			/// options.
			/// </summary>
			private CompilerParameters param;
			private CompilerResults result;
			/// <summary>
			/// These hold the last compiled assembly and the effect created from it. Build clears
			/// userScriptObject before each compile, so it stays null after a failed attempt.
			/// </summary>
			private Assembly userAssembly;
			private global::PaintDotNet.Effects.Effect userScriptObject;

			/// <summary>
			/// The chosen colours are kept in fields because the colour dialogs hold them, not
			/// controls. InitTokenFromDialog copies them into the token.
			/// </summary>
			private Color axisColor = Color.Red;
			private Color functionColor = Color.Black;
			private Color shadeColor1 = Color.Blue;
			private Color shadeColor2 = Color.LimeGreen;

			/// <summary>
			/// This is a snapshot of the inputs used for the last build. delayTimerBuild compares
			/// the controls against it and skips compiling when nothing has changed.
			/// </summary>
			private string eq1 = "";
			private string eq2 = "";
			private string eq3 = "";
			private string eq4 = "";
			private Point poi = new Point(0, 0);
			private double axw;
			private double fuw;
			private double xsc;
			private double ysc;
			private double sta;
			private double end;
			private double inc;
			private double rot;

			/// <summary>
			/// Favourites live in a per-user folder. The constructor creates the folder when it is
			/// absent.
			/// </summary>
			private static string saveFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Equations Plugin");
			private static string saveFile = System.IO.Path.Combine(saveFolder, "equations.xml");

			/// <summary>
			/// Set by InitDialogFromToken from the token the host passes in.
			/// </summary>
			public EquationsConfigToken token;

			private new EquationsConfigToken EffectToken {
				get { return (EquationsConfigToken)base.EffectToken; }
			}
	#endregion

	#region Windows Form Designer generated code
			private Button buttonOK;
			private ListBox listErrors;
			private EquationType equationType;
			/// <summary>
			/// Static, so every dialog instance shares one favourites list and the static
			/// SaveEquationList can write it.
			/// </summary>
			public static EquationList favEquations;
			/// <summary>
			/// Set while the code fills controls itself, so the checkbox, tab and combo handlers
			/// skip their Build during that time.
			/// </summary>
			private bool ignore;
			/// <summary>
			/// False until the constructor has set up the compiler. Build returns at once until
			/// then.
			/// </summary>
			private bool ready;
			private Label labelYOfX;
			private CheckBox checkBoxDrawAxis;
			private GroupBox groupBoxAxis;
			private GroupBox groupBoxFunction;
			private Label labelAxisWidth;
			private Button buttonAxisColor;
			private NumericUpDown numericUpDownAxisWidth;
			private NumericUpDown numericUpDownFunctionWidth;
			private Button buttonFunctionColor;
			private Label labelFunctionWidth;
			private CheckBox checkBoxAntiAlias;
			private Button buttonAxisReset;
			private Button buttonFunctionReset;
			private Button buttonHelp;
			private GroupBox groupBoxOrigin;
			private TabControl tabControlEquations;
			private TabPage tabPageNormal;
			private TabPage tabPageParametric;
			private Label labelXOfT;
			private Label labelYOfT;
			private TabPage tabPagePolar;
			private Label labelStartTheta;
			private Label labelROfTheta;
			private NumericUpDown numericUpDownInitAngle;
			private Label labelRotation;
			private Label labelIncrement;
			private Label labelEndTheta;
			private NumericUpDown numericUpDownDTheta;
			private NumericUpDown numericUpDownStartTheta;
			private NumericUpDown numericUpDownEndTheta;
			private PositionBoxCombo positionBoxCombo;
			private GroupBox groupBoxEquation;
			private CodeTextBox equationBoxYofX;
			private CodeTextBox equationBoxXofT;
			private CodeTextBox equationBoxYofT;
			private CodeTextBox equationBoxRofTheta;
			private ResetButton resetButtonRotation;
			private ResetButton resetButtonIncrement;
			private ResetButton resetButtonEndTheta;
			private ResetButton resetButtonStartTheta;
			private SliderBoxCombo sliderBoxComboYScaling;
			private SplitterLabel splitterLabelYAxisScaling;
			private SplitterLabel splitterLabelXAxisScaling;
			private SliderBoxCombo sliderBoxComboXScaling;
			private IContainer components;
			private Button buttonCancel;
			private CheckBox checkBoxDrawAxisArrows;
			private CheckBox checkBoxDrawFunctionArrows;
			private Button buttonLoad;
			private Button buttonSave;
			private CheckBox checkBoxAutoDraw;
			private Button buttonDraw;
			private GroupBox groupBoxShading;
			private ComboBox comboBoxShadeStyle;
			private ComboBox comboBoxShadeMode;
			private Button buttonShadingColor2;
			private Button buttonShadingColor1;
			private Label labelShadingStyle;
			private Label labelShadingMode;
			private CheckBox checkBoxShade;
			private Button buttonResetShading;
			private System.Windows.Forms.Timer delayTimer;
			#endregion

	#region Public Methods
			#region UI Construction
				/// <summary>
				/// Constructs a new EquationsConfigDialog.
				/// </summary>
				public EquationsConfigDialog () {
					//
					// Required for Windows Forms Designer support.
					//
					InitializeComponent ();

					//
					//
					// Initialize the code formatter.
					//
					((EquationSyntaxHighlighter)equationBoxYofX.SyntaxHighlighter).Variables = new string[] { "x" };
					((EquationSyntaxHighlighter)equationBoxYofT.SyntaxHighlighter).Variables = new string[] { "t" };
					((EquationSyntaxHighlighter)equationBoxXofT.SyntaxHighlighter).Variables = new string[] { "t" };
					((EquationSyntaxHighlighter)equationBoxRofTheta.SyntaxHighlighter).Variables = new string[] { "theta" };
					// Formatting runs after the variable lists are assigned, so it takes them into
					// account.
					equationBoxYofX.FormatAllLines ();
					equationBoxYofT.FormatAllLines ();
					equationBoxXofT.FormatAllLines ();
					equationBoxRofTheta.FormatAllLines ();
					//
					// Initialize the delay timer that waits before compiling and drawing the equation.
					// The timer is restarted each time a key is pressed.
					// This prevents lag and prevents other problems that may occur if you compile the equation too soon after u change it.
					//
					delayTimer = new System.Windows.Forms.Timer();
					delayTimer.Interval = 1000;//Time to wait = 1 second.
					delayTimer.Tick += new EventHandler(delayTimerBuild);//This function is called when the timer has waited for the specified time.
					//
					// Set up the compiler parameters.
					//
					param = new CompilerParameters ();
					// Compiles to an in-memory library, never to an executable file.
					param.GenerateInMemory = true;
					param.IncludeDebugInformation = true;
					param.GenerateExecutable = false;
					param.GenerateInMemory = true;
					param.WarningLevel = 4;
					// /unsafe is required because the generated script dereferences pixel
					// pointers. The option is appended so that any existing options are kept.
					param.CompilerOptions = param.CompilerOptions + " /unsafe /optimize";


					string appFolder = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); //This is needed because the code provider will not work if Paint .NET is not the current working directory.
					// The generated source uses System.Drawing and the Paint.NET effect types, so
					// all of these assemblies must be referenced. The Paint.NET ones are given by
					// full path in the application folder.
					param.ReferencedAssemblies.Add ("System.dll");
					param.ReferencedAssemblies.Add ("System.Drawing.dll");
					param.ReferencedAssemblies.Add ("System.Windows.Forms.dll");

					// Only one of the two core assemblies is referenced: PdnLib.dll if it exists,
					// otherwise PaintDotNet.Core.dll.
					if (System.IO.File.Exists (System.IO.Path.Combine (appFolder, "PdnLib.dll"))) {
						// versions 3.40 and under
						param.ReferencedAssemblies.Add (System.IO.Path.Combine (appFolder, "PdnLib.dll"));
					}
					else {
						// versions 3.5 and above
						param.ReferencedAssemblies.Add (System.IO.Path.Combine (appFolder, "PaintDotNet.Core.dll"));
					}

					param.ReferencedAssemblies.Add(System.IO.Path.Combine (appFolder, "PaintDotNet.Base.dll"));
					param.ReferencedAssemblies.Add(System.IO.Path.Combine (appFolder, "PaintDotNet.Effects.dll"));
					param.ReferencedAssemblies.Add(System.IO.Path.Combine (appFolder, "PaintDotNet.Data.dll"));
					param.ReferencedAssemblies.Add(System.IO.Path.Combine (appFolder, "PaintDotNet.SystemLayer.dll"));
					// The plugin's own assembly is referenced from the Effects subfolder of the
					// application folder.
					string vsaDll = "DraleLia.Effects.dll";
					param.ReferencedAssemblies.Add(System.IO.Path.Combine (appFolder, System.IO.Path.Combine ("Effects", vsaDll)));
					//
					// Set the initial assembly.
					//
					userAssembly = null;

					// The shade style list must be filled before a token selects an index in it.
					SetComboBoxValues ();

					// From here on Build is allowed to compile.
					ready = true;
					// Any file system failure falls back to the default list and disables Load and
					// Save, so the dialog still opens.
					try {
						System.IO.DirectoryInfo saveDirInfo = new System.IO.DirectoryInfo (saveFolder);
						if (!saveDirInfo.Exists) {
							saveDirInfo.Create ();
						}

						System.IO.FileInfo saveFileInfo = new System.IO.FileInfo (saveFile);
						if (saveFileInfo.Exists) {
							// A file that cannot be parsed gives null. An empty list is used
							// instead and Save is disabled, so this dialog does not overwrite that
							// file.
							favEquations = LoadEquationList (saveFile);
							if (favEquations == null) {
								favEquations = new EquationList ();
								buttonSave.Enabled = false;
							}
						}
						else {
							// With no file yet, the defaults are written out, which creates it.
							LoadDefaultEquations ();
						}

					}
					catch {
						LoadDefaultEquations ();
						buttonLoad.Enabled = false;
						buttonSave.Enabled = false;
					}

					#region Localization
					// These replace the designer's English captions with localized strings.
					buttonOK.Text = PluginResources.GetString ("Effects.Equations.OKButton");
					labelYOfX.Text = PluginResources.GetString ("Effects.Equations.YOfXLabel");
					checkBoxDrawAxis.Text = PluginResources.GetString ("Effects.Equations.DrawAxisCheckBox");
					groupBoxAxis.Text = PluginResources.GetString ("Effects.Equations.AxisLabel");
					checkBoxDrawAxisArrows.Text = PluginResources.GetString ("Effects.Equations.DrawAxisArrowsCheckBox");
					buttonAxisReset.Text = PluginResources.GetString ("Effects.Equations.AxisResetButton");
					labelAxisWidth.Text = PluginResources.GetString ("Effects.Equations.AxisWidthLabel");
					buttonAxisColor.Text = PluginResources.GetString ("Effects.Equations.AxisColorButton");
					groupBoxFunction.Text = PluginResources.GetString ("Effects.Equations.FunctionLabel");
					checkBoxDrawFunctionArrows.Text = PluginResources.GetString ("Effects.Equations.DrawFunctionArrowsCheckBox");
					buttonFunctionReset.Text = PluginResources.GetString ("Effects.Equations.FunctionResetButton");
					checkBoxAntiAlias.Text = PluginResources.GetString ("Effects.Equations.AntiAliasLabel");
					labelFunctionWidth.Text = PluginResources.GetString ("Effects.Equations.FunctionWidthLabel");
					buttonFunctionColor.Text = PluginResources.GetString ("Effects.Equations.FunctionColorButton");
					buttonHelp.Text = PluginResources.GetString ("Effects.Equations.HelpButton");
					groupBoxOrigin.Text = PluginResources.GetString ("Effects.Equations.OriginLabel");
					tabPageNormal.Text = PluginResources.GetString ("Effects.Equations.NormalEquationLabel");
					tabPageParametric.Text = PluginResources.GetString ("Effects.Equations.ParametricEquationLabel");
					labelXOfT.Text = PluginResources.GetString ("Effects.Equations.XOfTLabel");
					labelYOfT.Text = PluginResources.GetString ("Effects.Equations.YOfTLabel");
					tabPagePolar.Text = PluginResources.GetString ("Effects.Equations.PolarEquationLabel");
					labelRotation.Text = PluginResources.GetString ("Effects.Equations.RotationLabel");
					labelIncrement.Text = PluginResources.GetString ("Effects.Equations.IncrementLabel");
					labelEndTheta.Text = PluginResources.GetString ("Effects.Equations.EndThetaLabel");
					labelStartTheta.Text = PluginResources.GetString ("Effects.Equations.StartThetaLabel");
					labelROfTheta.Text = PluginResources.GetString ("Effects.Equations.ROfThetaLabel");
					groupBoxEquation.Text = PluginResources.GetString ("Effects.Equations.EquationLabel");
					splitterLabelYAxisScaling.Header = PluginResources.GetString ("Effects.Equations.YAxisScalingLabel");
					splitterLabelXAxisScaling.Header = PluginResources.GetString ("Effects.Equations.XAxisScalingLabel");
					checkBoxAutoDraw.Text = PluginResources.GetString ("Effects.Equations.AutoDrawCheckBox");
					buttonDraw.Text = PluginResources.GetString ("Effects.Equations.DrawButton");
					buttonSave.Text = PluginResources.GetString ("Effects.Equations.SaveButton");
					buttonLoad.Text = PluginResources.GetString ("Effects.Equations.LoadButton");
					buttonCancel.Text = PluginResources.GetString ("Effects.Equations.CancelButton");
					groupBoxShading.Text = PluginResources.GetString ("Effects.Equations.ShadingLabel");
					buttonResetShading.Text = PluginResources.GetString ("Effects.Equations.ShadingResetButton");
					labelShadingStyle.Text = PluginResources.GetString ("Effects.Equations.ShadingStyleLabel");
					labelShadingMode.Text = PluginResources.GetString ("Effects.Equations.ShadingModeLabel");
					checkBoxShade.Text = PluginResources.GetString ("Effects.Equations.ShadeCheckBox");
					buttonShadingColor2.Text = PluginResources.GetString ("Effects.Equations.ShadingColor2Button");
					buttonShadingColor1.Text = PluginResources.GetString ("Effects.Equations.ShadingColor1Button");

					// The designer's English items are cleared first so that only the localized
					// ones remain. The order must match the ShadeMode enum in the generated
					// script, because the selected index is cast to it.
					comboBoxShadeMode.Items.Clear ();
					comboBoxShadeMode.Items.AddRange(new object[] {
						PluginResources.GetString ("Effects.Equations.ShadeMode.FunctionAndXAxis"),
						PluginResources.GetString ("Effects.Equations.ShadeMode.FunctionAndYAxis"),
						PluginResources.GetString ("Effects.Equations.ShadeMode.Below"),
						PluginResources.GetString ("Effects.Equations.ShadeMode.Above"),
						PluginResources.GetString ("Effects.Equations.ShadeMode.Left"),
						PluginResources.GetString ("Effects.Equations.ShadeMode.Right"),
						PluginResources.GetString ("Effects.Equations.ShadeMode.FunctionAndOrigin")});

					this.Text = PluginResources.GetString ("Effects.Equations.Name");
					#endregion
				}
			#endregion

			#region Static Methods
				/// <summary>
				/// Sets favEquations to a default list.
				/// </summary>
				public void LoadDefaultEquations(){
					// Polar entries take rotation, start, end and increment after the description;
					// two-string entries are normal y(x) equations. An end of 6.293 is just above
					// 2*pi (6.2832), so a full turn closes the curve.
					favEquations = new EquationList();
					favEquations.Add(new Equation("200*sign(sin(3*theta))","Nuclear symbol",3.14,0,6.293,0.01));
					favEquations.Add(new Equation("4*((16*theta)%(2*pi))+100","Saw blade.",0,0,6.293,0.01));
					favEquations.Add(new Equation("200*abs(sin(8*theta/2))+50","Flower.",0,0,6.293,0.01));
					favEquations.Add(new Equation("10*abs(cos(16*theta/2))+100","Puffy ball.",0,0,6.293,0.01));
					favEquations.Add(new Equation("30*theta/pi","Spiral.",0,0,31.415,0.01));
					favEquations.Add(new Equation("10*theta/pi","Twisted box spiral.",0,0,80,1.55));
					favEquations.Add(new Equation("-50*abs(sin(16*theta/2))*cos(16*theta/2)+200","Spiky wavy ball.",0,0,6.293,0.01));
					favEquations.Add(new Equation("-70*abs(cos(8*theta/2))*acos(cos(8*theta/2))+200","Spiky flower.",0,0,6.293,0.01));
					favEquations.Add(new Equation("4*exp((width/2-abs(x))/100)*cos(x*pi/20)*cos(x*pi/40)","Distorted sine wave."));
					favEquations.Add(new Equation("4*exp((width/2-abs(x))/100)*cos(x*pi/20)*cos(x*pi/20)","Decaying sine wave above the x axis."));
					favEquations.Add(new Equation("4*exp((width/2-abs(x))/100)*cos(x*pi/20)","Decaying sine wave above and below the x axis."));
					favEquations.Add(new Equation("200*cos(x*pi/80)*cos(x*pi/40)","Alternating single peak sine wave."));
					favEquations.Add(new Equation("200*cos(x*pi/80)*sin(x*pi/40)","Alternating double peak sine wave."));
					favEquations.Add(new Equation("20*sin(x*pi/100)*tan(x*pi/100)","Alternating U shapes."));
					favEquations.Add(new Equation("cos(x*pi/30)*cos(x*pi/40)*100","Wobbling sine wave."));

					// Writes the defaults straight to the favourites file and replaces its
					// contents. Any write failure is caught inside SaveEquationList.
					SaveEquationList();
				}
		#endregion
	#endregion

	#region Private Methods
			#region Build
				/// <summary>
				/// Timer tick for when it's time to compile and draw.
				/// </summary>
				public void delayTimerBuild(Object sender, EventArgs e){
					// While the dialog is filling its own controls, a tick does nothing except
					// stop the timer below.
					if(!ignore){
						delayTimer.Stop();
						delayTimer.Enabled = false;
						// Changes to the equation text only count when auto draw is on. The
						// numeric inputs below always count.
						bool different = eq1 != equationBoxYofX.Text || eq2 != equationBoxYofT.Text || eq3 != equationBoxXofT.Text || eq4 != equationBoxRofTheta.Text;
						if(!checkBoxAutoDraw.Checked){
							different = false;
						}
						bool scalingDiff = xsc != sliderBoxComboXScaling.Value || ysc != sliderBoxComboYScaling.Value;
						// The widths are compared as whole numbers, the same form the snapshot
						// stores.
						bool wdiff = axw != (int)numericUpDownAxisWidth.Value || fuw != (int)numericUpDownFunctionWidth.Value;
						bool tdiff  = sta != (double)numericUpDownStartTheta.Value || end != (double)numericUpDownEndTheta.Value || inc != (double)numericUpDownDTheta.Value || rot != (double)numericUpDownInitAngle.Value || positionBoxCombo.Point != poi;
						if(different || scalingDiff || wdiff || tdiff){
							// The snapshot is updated before Build runs. A failed compile is
							// therefore not retried until some input changes again.
							eq1 = equationBoxYofX.Text;
							eq2 = equationBoxYofT.Text;
							eq3 = equationBoxXofT.Text;
							eq4 = equationBoxRofTheta.Text;
							axw = (int)numericUpDownAxisWidth.Value;
							fuw = (int)numericUpDownFunctionWidth.Value;
							xsc = sliderBoxComboXScaling.Value;
							ysc = sliderBoxComboYScaling.Value;
							sta = (double)numericUpDownStartTheta.Value;
							end = (double)numericUpDownEndTheta.Value;
							inc = (double)numericUpDownDTheta.Value;
							rot = (double)numericUpDownInitAngle.Value;
							poi = positionBoxCombo.Point;
							delayTimer.Stop();
							delayTimer.Enabled = false;
							Build();
						}
					}
					delayTimer.Stop();
					delayTimer.Enabled = false;
				}

				/// <summary>
				/// Initializes the token with new values.
				/// </summary>
				protected override void InitialInitToken() {
					// Defaults for a first run. The axis and function widths of 4 are the same
					// values the reset buttons restore.
					theEffectToken = new EquationsConfigToken();
					EffectToken.UserScriptObject = null;
					EffectToken.UserCodeYofX = "4*exp((width/2-abs(x))/100)*cos(x*pi/40)";
					EffectToken.UserCodeYofT = "200*cos(7*t/80)";
					EffectToken.UserCodeXofT = "300*sin(5*t/80)";
					EffectToken.UserCodeRofTheta = "200*abs(sin(8*theta/2))+50";
					// selectedTab uses 0 for normal, 1 for parametric and 2 for polar, matching
					// InitTokenFromDialog and InitDialogFromToken.
					EffectToken.selectedTab = 0;
					EffectToken.startTheta = 0.0;
					EffectToken.endTheta = 6.293;
					EffectToken.dtheta = 0.01;
					EffectToken.initTheta = 0.0;
					EffectToken.x = 0;
					EffectToken.y = 0;
					EffectToken.aa = true;
					EffectToken.axis = true;
					EffectToken.axisWidth = 4;
					EffectToken.functionWidth = 4;
					EffectToken.axisColor = Color.Red;
					EffectToken.functionColor = Color.Black;
					// Scales are percentages: 100 means 1:1, and the script divides them by 100.
					EffectToken.scalx = 100;
					EffectToken.scaly = 100;
					EffectToken.axisArrows = true;
					EffectToken.functionArrows = true;
					EffectToken.autoDraw = true;
					EffectToken.shade = false;
					EffectToken.shadeColor1 = Color.Blue;
					EffectToken.shadeColor2 = Color.LimeGreen;
					EffectToken.shadeMode = 0;
					EffectToken.shadeStyle = 0;
				}

				/// <summary>
				/// Initializes the token with values from the dialog.
				/// </summary>
				protected override void InitTokenFromDialog() {
					// Carries the effect instance from the last successful compile along with the
					// settings.
					EffectToken.UserScriptObject = userScriptObject;
					EffectToken.UserCodeYofX = equationBoxYofX.Text;
					EffectToken.UserCodeYofT = equationBoxYofT.Text;
					EffectToken.UserCodeXofT = equationBoxXofT.Text;
					EffectToken.UserCodeRofTheta = equationBoxRofTheta.Text;
					// The tab is stored as 0, 1 or 2. InitDialogFromToken maps it back.
					if (tabControlEquations.SelectedTab == tabPageNormal)
{						EffectToken.selectedTab = 0;}
					else if (tabControlEquations.SelectedTab == tabPageParametric)
{						EffectToken.selectedTab = 1;}
					else if (tabControlEquations.SelectedTab == tabPagePolar)
{						EffectToken.selectedTab = 2;}
					EffectToken.startTheta = (double)numericUpDownStartTheta.Value;
					EffectToken.endTheta = (double)numericUpDownEndTheta.Value;
					EffectToken.dtheta = (double)numericUpDownDTheta.Value;
					EffectToken.initTheta = (double)numericUpDownInitAngle.Value;
					EffectToken.x = positionBoxCombo.Point.X;
					EffectToken.y = positionBoxCombo.Point.Y;
					EffectToken.functionWidth = (int)numericUpDownFunctionWidth.Value;
					EffectToken.axisWidth = (int)numericUpDownAxisWidth.Value;
					EffectToken.functionColor = functionColor;
					EffectToken.axisColor = axisColor;
					EffectToken.aa = checkBoxAntiAlias.Checked;
					EffectToken.axis = checkBoxDrawAxis.Checked;
					EffectToken.scalx = sliderBoxComboXScaling.Value;
					EffectToken.scaly = sliderBoxComboYScaling.Value;
					EffectToken.axisArrows = checkBoxDrawAxisArrows.Checked;
					EffectToken.functionArrows = checkBoxDrawFunctionArrows.Checked;
					EffectToken.autoDraw = checkBoxAutoDraw.Checked;
					EffectToken.shade = checkBoxShade.Checked;
					EffectToken.shadeColor1 = shadeColor1;
					EffectToken.shadeColor2 = shadeColor2;
					// Shade mode and style are stored as list indexes, so the order of both item
					// lists must stay fixed.
					EffectToken.shadeMode = comboBoxShadeMode.SelectedIndex;
					EffectToken.shadeStyle = comboBoxShadeStyle.SelectedIndex;
				}

				/// <summary>
				/// Initializes the dialog from the values in the token.
				/// </summary>
				protected override void InitDialogFromToken(EffectConfigToken effectToken) {
					// ignore suppresses the Build calls the checkbox, tab and combo handlers would
					// make while the controls are filled.
					ignore = true;
					this.token = (EquationsConfigToken) effectToken;
					this.userScriptObject = this.token.UserScriptObject;

					equationBoxYofX.Text = this.token.UserCodeYofX;
					equationBoxYofT.Text = this.token.UserCodeYofT;
					equationBoxXofT.Text = this.token.UserCodeXofT;
					equationBoxRofTheta.Text = this.token.UserCodeRofTheta;

					if (this.token.selectedTab == 0)
{						tabControlEquations.SelectedTab = tabPageNormal;}
					else if (this.token.selectedTab == 1)
{						tabControlEquations.SelectedTab = tabPageParametric;}
					else if (this.token.selectedTab == 2)
{						tabControlEquations.SelectedTab = tabPagePolar;}
					// NumericUpDown throws ArgumentOutOfRangeException for values outside its
					// Minimum..Maximum, so token values must lie inside the designer ranges.
					numericUpDownInitAngle.Value = (decimal) this.token.initTheta;
					numericUpDownStartTheta.Value = (decimal) this.token.startTheta;
					numericUpDownEndTheta.Value = (decimal) this.token.endTheta;
					numericUpDownDTheta.Value = (decimal) this.token.dtheta;
					axisColor = this.token.axisColor;
					functionColor = this.token.functionColor;
					positionBoxCombo.Point = new Point (token.x, token.y);
					checkBoxAntiAlias.Checked = this.token.aa;
					checkBoxDrawAxis.Checked = this.token.axis;
					numericUpDownAxisWidth.Value = (decimal) this.token.axisWidth;
					numericUpDownFunctionWidth.Value = (decimal) this.token.functionWidth;
					// The origin picker shows the source image when one is available.
					if (this.EffectSourceSurface != null)
{						positionBoxCombo.Image = this.EffectSourceSurface.CreateAliasedBitmap();}
					positionBoxCombo.Point = new Point (this.token.x, this.token.y);
					sliderBoxComboXScaling.Value = this.token.scalx;
					sliderBoxComboYScaling.Value = this.token.scaly;
					checkBoxDrawAxisArrows.Checked = this.token.axisArrows;
					checkBoxDrawFunctionArrows.Checked = this.token.functionArrows;
					checkBoxAutoDraw.Checked = this.token.autoDraw;
					checkBoxShade.Checked = this.token.shade;
					shadeColor1 = this.token.shadeColor1;
					shadeColor2 = this.token.shadeColor2;
					// Both indexes must lie within the item lists the constructor filled.
					comboBoxShadeMode.SelectedIndex = this.token.shadeMode;
					comboBoxShadeStyle.SelectedIndex = this.token.shadeStyle;
					// Called directly because setting SelectedTab to the page already shown raises
					// no change event, and equationType and the group box height depend on the
					// tab.
					TabChanged(null,EventArgs.Empty);
					ignore = false;
				}

				/// <summary>
				/// Index 0 is the solid style. Hatch style n sits at index n+1, and the script
				/// subtracts 1 again when it builds the HatchBrush.
				/// </summary>
				private void SetComboBoxValues(){
					int i = 0;
					comboBoxShadeStyle.Items.Add(PluginResources.GetString("Effects.Equations.ShadeStyle.Solid"));
					// Adds HatchStyle values 0 through 52 in enum order, so each list index is the
					// hatch value plus one.
					while (i <= 52){
						System.Drawing.Drawing2D.HatchStyle hs;
						try{
							hs = (System.Drawing.Drawing2D.HatchStyle)(i);
						}
						catch{
							break;
						}
						comboBoxShadeStyle.Items.Add(EnumToString(hs));
						i++;
					}
					// The initial selections are made with Build suppressed.
					ignore = true;
					comboBoxShadeMode.SelectedIndex = 0;
					comboBoxShadeStyle.SelectedIndex = 0;
					ignore = false;
				}

				/// <summary>
				/// Turns an enum name into spaced words. "DarkDownwardDiagonal" becomes "Dark
				/// Downward Diagonal", and "Percent05" becomes " Percent 05" and then "Percent 05"
				/// after the trim. Only the digit pairs listed below get a space.
				/// </summary>
				private string EnumToString(System.Drawing.Drawing2D.HatchStyle style){
					string result = style.ToString();
					result = result.Replace("A"," A");
					result = result.Replace("B"," B");
					result = result.Replace("C"," C");
					result = result.Replace("D"," D");
					result = result.Replace("E"," E");
					result = result.Replace("F"," F");
					result = result.Replace("G"," G");
					result = result.Replace("H"," H");
					result = result.Replace("I"," I");
					result = result.Replace("J"," J");
					result = result.Replace("K"," K");
					result = result.Replace("L"," L");
					result = result.Replace("M"," M");
					result = result.Replace("N"," N");
					result = result.Replace("O"," O");
					result = result.Replace("P"," P");
					result = result.Replace("Q"," Q");
					result = result.Replace("R"," R");
					result = result.Replace("S"," S");
					result = result.Replace("T"," T");
					result = result.Replace("U"," U");
					result = result.Replace("V"," V");
					result = result.Replace("W"," W");
					result = result.Replace("X"," X");
					result = result.Replace("Y"," Y");
					result = result.Replace("Z"," Z");
					result = result.Replace("05"," 05");
					result = result.Replace("10"," 10");
					result = result.Replace("20"," 20");
					result = result.Replace("25"," 25");
					result = result.Replace("30"," 30");
					result = result.Replace("40"," 40");
					result = result.Replace("50"," 50");
					result = result.Replace("60"," 60");
					result = result.Replace("70"," 70");
					result = result.Replace("75"," 75");
					result = result.Replace("80"," 80");
					result = result.Replace("90"," 90");
					result = result.Trim();
					return result;
				}

				/// <summary>
				/// Attempts to create the selected filter using the values in the dialog.
				/// </summary>
				private bool Build(){
					// Returns false until the constructor has finished setting up the compiler.
					if(!this.ready){return false;}
					// result records that the compile succeeded. ok also requires an Effect
					// instance, and ok is what callers receive.
					bool result = false;
					// Only the active tab's equations are checked. The inactive ones are replaced
					// by their bare variable in the generated code.
					if(this.equationType == EquationType.Normal)
					{
						string equation = EquationYofX          ();
						if(!(CheckCode(equation))){return false;}
					}
					else if(this.equationType == EquationType.Parametric)
					{
						string equation = EquationYofT          ();
						if(!(CheckCode(equation))){return false;}
						equation = EquationXofT          ();
						if(!(CheckCode(equation))){return false;}
					}
					else if(this.equationType == EquationType.Polar)
					{
						string equation = EquationRofTheta          ();
						if(!(CheckCode(equation))){return false;}
					}
					bool ok = false;
					// Clears messages from the previous attempt. A CheckCode failure above returns
					// first and leaves its own message in place.
					this.listErrors.Items.Clear ();
					try 
					{
						this.userScriptObject = null;
						// Compiles the complete generated source in memory. Compiler problems show
						// up in result.Errors rather than as exceptions.
						this.result = this.cscp.CompileAssemblyFromSource (this.param, new string [] 
						{
								this.getCode ()
						}); 
						if (this.result.Errors.HasErrors)
						{
							foreach (CompilerError error in this.result.Errors)
							{
								string errString = error.ErrorText;
								// Common compiler messages are mapped to localized hints by
								// matching English words in the error text. Any other message is
								// shown unchanged.
								if(errString.Contains("Invalid") || errString.Contains("expected")){
									errString = PluginResources.GetString ("Effects.Equations.Errors.FormatError");
								}
								else if(errString.Contains("large")){
									errString = PluginResources.GetString ("Effects.Equations.Errors.ContainsLargeNumber");
								}
								else if(errString.Contains("pointer")){
									errString = PluginResources.GetString ("Effects.Equations.Errors.ContainsPointer");
								}
								this.listErrors.Items.Add (errString);
							}
						}
						else 
						{
							result = true;
							this.userAssembly = this.result.CompiledAssembly;
							// The generated source holds one concrete Effect subclass, UserScript.
							// It needs a public parameterless constructor for this call.
							foreach (Type type in this.userAssembly.GetTypes ())
							{
								if (type.IsSubclassOf (typeof (PaintDotNet.Effects.Effect)) && !type.IsAbstract) 
								{
									this.userScriptObject = (Effect) type.GetConstructor (Type.EmptyTypes).Invoke (new Object [] {});
								}
							}
							ok = (this.userScriptObject != null);
						}
					} 
					catch (Exception exception) 
					{
						// Any failure while compiling or creating the instance clears all compiled
						// state, so the token never receives an effect from an earlier build.
						result = false;
						this.userScriptObject = null;
						this.userAssembly = null;
						this.result = null;
						this.listErrors.Items.Add (String.Format ("{0} {1}", PluginResources.GetString ("Effects.Equations.Errors.InternalError"), exception.ToString ()));

					}
					// Runs whenever compilation succeeded, even if no Effect instance was created.
					if(result)
						FinishTokenUpdate ();
					return ok;
				}
				
				/// <summary>
				/// Quick text checks run before compiling. Each clears the list and shows one
				/// localized message, and only the first match is reported. The bracket check
				/// compares totals only, so ")(" passes.
				/// </summary>
				private bool CheckCode(string code){
					int num1 = CountOccurances(code,'(');
					int num2 = CountOccurances(code,')');
					if(code.Length == 0){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.EmptyEquation");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("()")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.EmptyBrackets");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("=")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsEquals");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.StartsWith("*")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.StartsWithStar");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.StartsWith("/")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.StartsWithDivide");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("**")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsTwoStars");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("++")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsTwoPluses");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("--")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsTwoMinuses");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("//")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsTwoDivides");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("*=")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsTimesEquals");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("+=")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsPlusEquals");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("-=")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsMinusEquals");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("/=")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsDivideEquals");
						listErrors.Items.Add(str);
						return false;
					}
					else if(code.Contains("\\")){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.ContainsSlash");
						listErrors.Items.Add(str);
						return false;
					}
					else if(num2 > num1){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.MissingLeftBracket");
						listErrors.Items.Add(str);
						return false;
					}
					else if(num2 < num1){
						listErrors.Items.Clear();
						string str = PluginResources.GetString ("Effects.Equations.Errors.MissingRightBracket");
						listErrors.Items.Add(str);
						return false;
					}
					return true;
				}

				/// <summary>
				/// Gets the user code.
				/// </summary>
				private string getCode() {
					string code = @"using System;
using System.Collections.Generic;
using System.Drawing;
using PaintDotNet;
using PaintDotNet.Effects;
namespace DraleLia.Effects.Equations
{
    public enum Direction
    {
        Left,
        Right,
        Up,
        Down
    }

    public enum ShadeMode
    {
        fax,
        fay,
        bf,
        af,
        lf,
        rf,
        fao,
    }

    public class UserScript : Effect
    {
        private double width;
        private double height;
        private int CANVASWIDTH;
        private int CANVASHEIGHT;
        private int outsideBorder;
        private int brushWidth;
        private int originX;
        private int originY;
        private Rectangle selection;
        public double pi = Math.PI;
        public double PI = Math.PI;
        public double e = Math.E;
        public double E = Math.E;
        private bool valuesSet = false;
        private List<PointF> points = new List<PointF>();

        private void SetValues()
        {
            int NORMALEQUATION = " + 0 + @";
            int TWOFUNCTIONEQUATION = " + 1 + @";
            int POLAREQUATION = " + 2 + @";
            double scalx = " + DoubleToString (sliderBoxComboXScaling.Value) + @"/100.0;
            double scaly = " + DoubleToString (sliderBoxComboYScaling.Value) + @"/100.0;
            double startAngle = " + DoubleToString ((double) numericUpDownStartTheta.Value) + @";
            double endAngle = " + DoubleToString ((double) numericUpDownEndTheta.Value) + @";
            double initAngle = " + DoubleToString ((double) numericUpDownInitAngle.Value) + @";
            double dtheta = " + DoubleToString ((double) numericUpDownDTheta.Value) + @";
            int equationType = " + (int) equationType + @";
            if(equationType == NORMALEQUATION)
            {
                for(double x = (-outsideBorder-CANVASWIDTH/2-originX)/scalx; x < (outsideBorder+CANVASWIDTH/2+CANVASWIDTH-originX)/scalx; x++)
                {
                    points.Add(new PointF((float)(x*scalx+originX), (float)(-1*FunctionYofX(x)*scaly+originY)));
                }
            }
            else if(equationType == TWOFUNCTIONEQUATION)
            {
                for(double x = (-outsideBorder-CANVASWIDTH/2-originX)/scalx; x < (outsideBorder+CANVASWIDTH/2+CANVASWIDTH-originX)/scalx; x++)
                {
                    points.Add(new PointF((float)(FunctionXofT(x)*scalx+originX), (float)(originY-FunctionYofT(x)*scaly)));
                }
            }
            else if(equationType == POLAREQUATION)
            {
                for(double theta = startAngle; theta <= endAngle+dtheta; theta+=dtheta)
                {
                    PointF p = ToCartesian(FunctionRofTheta(theta), theta+initAngle);
                    p.X = (float)(p.X*scalx) + originX;
                    p.Y = -1*(float)(p.Y*scaly) + originY;
                    points.Add(p);
                }
            }
            valuesSet = true;
        }

        public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                RenderSurface(dstArgs.Surface, srcArgs.Surface, rois[i]);
            }
        }

        public unsafe void RenderSurface(Surface dst, Surface src, Rectangle rect)
        {
            selection = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            width = (selection.Right - selection.Left)*1.0;
            height = (selection.Bottom - selection.Top)*1.0;
            CANVASWIDTH = src.Width;
            CANVASHEIGHT = src.Height;
            PdnRegion selectionRegion = EnvironmentParameters.GetSelection(src.Bounds);
            brushWidth = " + (int) numericUpDownFunctionWidth.Value + @";
            bool drawAxis = " + (checkBoxDrawAxis.Checked ? "true" : "false") + @";
            originX = (" + (positionBoxCombo.Point.X+100)/2 + @"*CANVASWIDTH)/100;
            originY = (" + (positionBoxCombo.Point.Y+100)/2 + @"*CANVASHEIGHT)/100;
            Color axisColor = Color.FromArgb(" + axisColor.A + ", " + axisColor.R + ", " + axisColor.G + ", " + axisColor.B + @");
            Color functionColor = Color.FromArgb(" + functionColor.A + ", " + functionColor.R + ", " + functionColor.G + ", " + functionColor.B + @");
            int axisWidth = " + (int) numericUpDownAxisWidth.Value + @";
            outsideBorder = 4*brushWidth;
            bool drawAxisArrows = " + (checkBoxDrawAxisArrows.Checked ? "true" : "false") + @";
            bool drawFunctionArrows = " + (checkBoxDrawFunctionArrows.Checked ? "true" : "false") + @";
            int tolerance = 0;
            float axisArrowLength = axisWidth*3.5f;
            float axisArrowWidth = axisWidth*1.5f;
            float functionArrowLength = brushWidth*3.5f;
            float functionArrowWidth = brushWidth*1.5f;
            bool shade = " + (checkBoxShade.Checked ? "true" : "false") + @";
            bool solidShade = " + (comboBoxShadeStyle.SelectedIndex == 0 ? "true" : "false") + @";
            ShadeMode shadeMode = (ShadeMode)" + comboBoxShadeMode.SelectedIndex + @";
            Color shadeColor1 = Color.FromArgb(" + shadeColor1.A + ", " + shadeColor1.R + ", " + shadeColor1.G + ", " + shadeColor1.B + @");
            Color shadeColor2 = Color.FromArgb(" + shadeColor2.A + ", " + shadeColor2.R + ", " + shadeColor2.G + ", " + shadeColor2.B + @");
            System.Drawing.Drawing2D.HatchStyle shadeHatch = (System.Drawing.Drawing2D.HatchStyle)(" + (comboBoxShadeStyle.SelectedIndex == 0 ? 0 : comboBoxShadeStyle.SelectedIndex-1) + @");
            Brush shadeBrush = new System.Drawing.Drawing2D.HatchBrush(shadeHatch, shadeColor1, shadeColor2);
            if(solidShade)
            {
                shadeBrush = new SolidBrush(shadeColor1);
            }
            lock(points){if(!valuesSet){SetValues();}}
            for(int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    *dst.GetPointAddressUnchecked(x, y) = *src.GetPointAddressUnchecked(x, y);
                }
            }
            Graphics g = new RenderArgs(dst).Graphics;
            " + (checkBoxAntiAlias.Checked ? "g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;" : "") + @"
            g.Clip = new Region(rect);
            //g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            if(shade)
            {
                for(int i = 1; i < points.Count-1; i++)
                {
                    try
                    {
                        if(shadeMode == ShadeMode.fax)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(points[i-1].X, originY), new PointF(points[i].X, originY)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(points[i-2].X, originY), new PointF(points[i].X, originY)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(points[i-3].X, originY), new PointF(points[i].X, originY)});
                            }
                        }
                        else if(shadeMode == ShadeMode.fay)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(originX, points[i-1].Y), new PointF(originX, points[i].Y)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(originX, points[i-2].Y), new PointF(originX, points[i].Y)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(originX, points[i-3].Y), new PointF(originX, points[i].Y)});
                            }
                        }
                        else if(shadeMode == ShadeMode.bf)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(points[i-1].X, src.Height+10), new PointF(points[i].X, src.Height+10)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(points[i-2].X, src.Height+10), new PointF(points[i].X, src.Height+10)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(points[i-3].X, src.Height+10), new PointF(points[i].X, src.Height+10)});
                            }
                        }
                        else if(shadeMode == ShadeMode.af)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(points[i-1].X, -10), new PointF(points[i].X, -10)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(points[i-2].X, -10), new PointF(points[i].X, -10)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(points[i-3].X, -10), new PointF(points[i].X, -10)});
                            }
                        }
                        else if(shadeMode == ShadeMode.lf)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(-10, points[i-1].Y), new PointF(-10, points[i].Y)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(-10, points[i-2].Y), new PointF(-10, points[i].Y)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(-10, points[i-3].Y), new PointF(-10, points[i].Y)});
                            }
                        }
                        else if(shadeMode == ShadeMode.rf)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(src.Width+10, points[i-1].Y), new PointF(src.Width+10, points[i].Y)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(src.Width+10, points[i-2].Y), new PointF(src.Width+10, points[i].Y)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(src.Width+10, points[i-3].Y), new PointF(src.Width+10, points[i].Y)});
                            }
                        }
                        else if(shadeMode == ShadeMode.fao)
                        {
                            if(i-2 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], new PointF(originX, originY)});
                            }
                            else if(i-3 == -1)
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], new PointF(originX, originY)});
                            }
                            else
                            {
                                g.FillPolygon(shadeBrush, new PointF[]{points[i], points[i-1], points[i-2], points[i-3], new PointF(originX, originY)});
                            }
                        }
                    }
                    catch(OverflowException)
                    {
                    }
                }
            }
            SolidBrush brush = new SolidBrush(axisColor);
            Pen pen = new Pen(brush, axisWidth);
            if(drawAxis)
            {
                if(drawAxisArrows)
                {
                    g.DrawLine(pen, originX, src.Height-axisArrowWidth+1, originX, axisArrowWidth-1);
                    g.DrawLine(pen, axisArrowWidth-1, originY, src.Width-axisArrowWidth+1, originY);
                    g.FillPolygon(new SolidBrush(axisColor), MakeArrowPoints(Math.PI/2, originX, axisArrowLength, axisArrowLength, axisArrowWidth));
                    g.FillPolygon(new SolidBrush(axisColor), MakeArrowPoints(3*Math.PI/2, originX, src.Height-axisArrowLength, axisArrowLength, axisArrowWidth));
                    g.FillPolygon(new SolidBrush(axisColor), MakeArrowPoints(Math.PI, axisArrowLength, originY, axisArrowLength, axisArrowWidth));
                    g.FillPolygon(new SolidBrush(axisColor), MakeArrowPoints(0.0, src.Width-axisArrowLength, originY, axisArrowLength, axisArrowWidth));
                }
                else
                {
                    g.DrawLine(pen, originX, selection.Top-1, originX, selection.Bottom+1);
                    g.DrawLine(pen, selection.Left-1, originY, selection.Right+1, originY);
                }
            }
            brush = new SolidBrush(functionColor);
            pen = new Pen(brush, brushWidth);
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            int trim = 1;
            for(int i = 1; i < points.Count-1; i++)
            {
                try
                {
                    if(drawFunctionArrows)
                    {
                        bool in1 = points[i-1].X<selection.Right+outsideBorder && points[i-1].X>selection.Left-outsideBorder && points[i-1].Y>selection.Top-outsideBorder && points[i-1].Y<selection.Bottom+outsideBorder;
                        bool in2 = points[i].X<selection.Right+outsideBorder && points[i].X>selection.Left-outsideBorder && points[i].Y>selection.Top-outsideBorder && points[i].Y<selection.Bottom+outsideBorder;
                        bool same = points[i-1].X == points[i].X && points[i-1].Y == points[i].Y;
                        if(i <= 2){same = false;}
                        if((in1 || in2) && !same)
                        {
                            in1 = points[i-1].X<selection.Right-functionArrowLength-tolerance && points[i-1].X>selection.Left+functionArrowLength+tolerance && points[i-1].Y>selection.Top+functionArrowLength+tolerance && points[i-1].Y<selection.Bottom-functionArrowLength-tolerance;
                            in2 = points[i].X<selection.Right-functionArrowLength-tolerance && points[i].X>selection.Left+functionArrowLength+tolerance && points[i].Y>selection.Top+functionArrowLength+tolerance && points[i].Y<selection.Bottom-functionArrowLength-tolerance;
                            if(in1 && !in2)
                            {
                                double angle = Math.Atan2((points[i-1].Y-points[i].Y),(points[i].X-points[i-1].X));
                                g.FillPolygon(new SolidBrush(functionColor), MakeArrowPoints(angle, points[i-1].X, points[i-1].Y, functionArrowLength, functionArrowWidth));
                            }
                            else if(!in1 && in2)
                            {
                                double angle = Math.Atan2((points[i].Y-points[i-1].Y),(points[i-1].X-points[i].X));
                                g.FillPolygon(new SolidBrush(functionColor), MakeArrowPoints(angle, points[i].X, points[i].Y, functionArrowLength, functionArrowWidth));
                            }
                            if(in1 && in2)
                            {
                                //g.FillEllipse(brush, points[i-1].X-brushWidth/2+trim, points[i-1].Y-brushWidth/2+trim, brushWidth-2*trim, brushWidth-2*trim);
                                //g.FillEllipse(brush, points[i].X-brushWidth/2+trim, points[i].Y-brushWidth/2+trim, brushWidth-2*trim, brushWidth-2*trim);
                                g.DrawLine(pen, points[i-1].X, points[i-1].Y, points[i].X, points[i].Y);
                            }
                        }
                    }
                    else
                    {
                        bool in1 = points[i-1].X<selection.Right+outsideBorder && points[i-1].X>selection.Left-outsideBorder && points[i-1].Y>selection.Top-outsideBorder && points[i-1].Y<selection.Bottom+outsideBorder;
                        bool in2 = points[i].X<selection.Right+outsideBorder && points[i].X>selection.Left-outsideBorder && points[i].Y>selection.Top-outsideBorder && points[i].Y<selection.Bottom+outsideBorder;
                        bool same = points[i-1].X == points[i].X && points[i-1].Y == points[i].Y;
                        if(i <= 2){same = false;}
                        if((in1 || in2) && !same)
                        {
                            g.FillEllipse(brush, points[i-1].X-brushWidth/2+trim, points[i-1].Y-brushWidth/2+trim, brushWidth-2*trim, brushWidth-2*trim);
                            g.FillEllipse(brush, points[i].X-brushWidth/2+trim, points[i].Y-brushWidth/2+trim, brushWidth-2*trim, brushWidth-2*trim);
                            g.DrawLine(pen, points[i-1].X, points[i-1].Y, points[i].X, points[i].Y);
                        }
                    }
                }
                catch(OverflowException)
                {
                }
            }
        }

        public PointF ToCartesian(double radius, double theta)
        {
            return new PointF((float)(radius*Math.Cos(theta)), (float)(radius*Math.Sin(theta)));
        }

        public double FunctionYofX(double x)
        {
            double y = " + EquationYofX() + @";
            return y;
        }

        public double FunctionYofT(double t)
        {
            double y = " + EquationYofT() + @";
            return y;
        }

        public double FunctionXofT(double t)
        {
            double x = " + EquationXofT() + @";
            return x;
        }

        public double FunctionRofTheta(double theta)
        {
            double r = " + EquationRofTheta() + @";
            return r;
        }

        public UserScript() : base(""function"",null)
        {
        }

        private PointF[] MakeArrowPoints(double angle, float x, float y, float arrowLength, float arrowWidth)
        {
            PointF p1 = new Point();
            PointF p2 = new Point();
            PointF p3 = new Point();
            p1.X = x+arrowLength;
            p1.Y = y;
            p2.X = x;
            p2.Y = y-arrowWidth;
            p3.X = x;
            p3.Y = y+arrowWidth;
            p1 = RotatePoint(p1, new PointF(x,y), -1*angle);
            p2 = RotatePoint(p2, new PointF(x,y), -1*angle);
            p3 = RotatePoint(p3, new PointF(x,y), -1*angle);
            return new PointF[] { p1, p2, p3 };
        }

        private PointF RotatePoint(PointF sourcePoint, PointF basePoint, double angle)
        {
            double r;
            double theta;
            double offsetX;
            double offsetY;
            double offsetTheta;
            double rotateX;
            double rotateY;
            offsetX = (sourcePoint.X + (basePoint.X * -1));
            offsetY = (sourcePoint.Y + (basePoint.Y * -1));
            r = Math.Sqrt(Math.Pow(offsetX, 2) + Math.Pow(offsetY, 2));
            theta = Math.Atan(offsetY / offsetX);
            offsetTheta = theta + angle;
            rotateX = r * Math.Cos(offsetTheta);
            rotateY = r * Math.Sin(offsetTheta);
            //rotateX = rotateX * (180 / Math.PI);
            //rotateY = rotateY * (180 / Math.PI);
            rotateX = (rotateX + basePoint.X);
            rotateY = (rotateY + basePoint.Y);
            return new PointF((float)rotateX, (float)rotateY);
        }

        public double Abs(double x)
        {
            return Math.Abs(x);
        }
        public double abs(double x)
        {
            return Math.Abs(x);
        }

        public double Acos(double x)
        {
            return Math.Acos(x);
        }
        public double acos(double x)
        {
            return Math.Acos(x);
        }

        public double Asin(double x)
        {
            return Math.Asin(x);
        }
        public double asin(double x)
        {
            return Math.Asin(x);
        }

        public double Atan(double x)
        {
            return Math.Atan(x);
        }
        public double atan(double x)
        {
            return Math.Atan(x);
        }

        public double Atan2(double x, double y)
        {
            return Math.Atan2(x, y);
        }
        public double atan2(double x, double y)
        {
            return Math.Atan2(x, y);
        }

        public double Cos(double x)
        {
            return Math.Cos(x);
        }
        public double cos(double x)
        {
            return Math.Cos(x);
        }

        public double Cosh(double x)
        {
            return Math.Cosh(x);
        }
        public double cosh(double x)
        {
            return Math.Cosh(x);
        }

        public double Exp(double x)
        {
            return Math.Exp(x);
        }
        public double exp(double x)
        {
            return Math.Exp(x);
        }

        public double Log(double x)
        {
            return Math.Log(x);
        }
        public double log(double x)
        {
            return Math.Log(x);
        }

        public double Log(double x, double y)
        {
            return Math.Log(x, y);
        }
        public double log(double x, double y)
        {
            return Math.Log(x, y);
        }

        public double Min(double x, double y)
        {
            return Math.Min(x, y);
        }
        public double min(double x, double y)
        {
            return Math.Min(x, y);
        }

        public double Max(double x, double y)
        {
            return Math.Max(x, y);
        }
        public double max(double x, double y)
        {
            return Math.Max(x, y);
        }

        public double Pow(double x, double y)
        {
            return Math.Pow(x, y);
        }
        public double pow(double x, double y)
        {
            return Math.Pow(x, y);
        }

        public double Rand(double x, double y)
        {
            if(x>y){return Rand(y, x);}
            if(y==x){return x;}
            Random random = new Random();
            double diff = y-x;
            return x + diff*random.NextDouble();
        }
        public double rand(double x, double y)
        {
            if(x>y){return rand(y, x);}
            if(y==x){return x;}
            Random random = new Random();
            double diff = y-x;
            return x + diff*random.NextDouble();
        }

        public double Sign(double x)
        {
            return Math.Sign(x);
        }
        public double sign(double x)
        {
            return Math.Sign(x);
        }

        public double Sin(double x)
        {
            return Math.Sin(x);
        }
        public double sin(double x)
        {
            return Math.Sin(x);
        }

        public double Sinc(double x)
        {
            return (x == 0 ? 1 : Math.Sin(x)/x);
        }
        public double sinc(double x)
        {
            return (x == 0 ? 1 : Math.Sin(x)/x);
        }

        public double Sinh(double x)
        {
            return Math.Sinh(x);
        }
        public double sinh(double x)
        {
            return Math.Sinh(x);
        }

        public double Sqrt(double x)
        {
            return Math.Sqrt(x);
        }
        public double sqrt(double x)
        {
            return Math.Sqrt(x);
        }

        public double Tan(double x)
        {
            return Math.Tan(x);
        }
        public double tan(double x)
        {
            return Math.Tan(x);
        }

        public double Tanh(double x)
        {
            return Math.Tanh(x);
        }
        public double tanh(double x)
        {
            return Math.Tanh(x);
        }
    }
}
";
				return code;
				}

				/// <summary>
				/// Converts a double to a string.
				/// This string is compatible to be used in evaluations.
				///   (double.ToString() may use commas instead of dots in some languages)
				/// </summary>
				/// 
				/// <param name="d">
				/// The double to be converted.
				/// </param>
				/// 
				/// <returns>
				/// The string representation of the double.
				/// </returns>
				private string DoubleToString(double d){
					// In a culture with a decimal comma, 0.01 converts to "0,01" and is turned
					// into "0.01" here. The default conversion adds no group separators, so only
					// the decimal mark needs replacing.
					string result = "" + d;
					result = result.Replace(",",".");
					return result;
				
				}

				/// <summary>
				/// Gets the method calls from the equation boxes.
				/// </summary>
				/// 
				/// <returns>
				/// The string containing the method calls.
				/// </returns>
				private string EquationYofX(){
					// An inactive tab yields the bare variable, so the generated method still
					// compiles without the other tab's text. The same holds for the three methods
					// below.
					if(this.equationType == EquationType.Normal)
					{
						return equationBoxYofX.Text;
					}
					return "x";
				}

				/// <summary>
				/// Gets the method calls from the equation boxes.
				/// </summary>
				/// 
				/// <returns>
				/// The string containing the method calls.
				/// </returns>
				private string EquationYofT(){
					if(this.equationType == EquationType.Parametric)
					{
						return equationBoxYofT.Text;
					}
					return "t";
				}

				/// <summary>
				/// Gets the method calls from the equation boxes.
				/// </summary>
				/// 
				/// <returns>
				/// The string containing the method calls.
				/// </returns>
				private string EquationXofT(){
					if(this.equationType == EquationType.Parametric)
					{
						return equationBoxXofT.Text;
					}
					return "t";
				}

				/// <summary>
				/// Gets the method calls from the equation boxes.
				/// </summary>
				/// 
				/// <returns>
				/// The string containing the method calls.
				/// </returns>
				private string EquationRofTheta(){
					if(this.equationType == EquationType.Polar)
					{
						return equationBoxRofTheta.Text;
					}
					return "theta";
				}
				#endregion

			#region Counting  char occurances
				/// <summary>
				/// CheckCode uses this to compare the totals of opening and closing brackets.
				/// </summary>
				private int CountOccurances(string str, char compare){
					int count = 0;
					foreach(char c in str){
						if(c==compare){
							count++;
						}
					}
					return count;
				}
			#endregion

			#region Windows Forms Designer
				private void InitializeComponent() {
					DraleLia.Common.UI.EquationSyntaxHighlighter equationSyntaxHighlighter1 = new DraleLia.Common.UI.EquationSyntaxHighlighter();
					DraleLia.Common.UI.EquationSyntaxHighlighter equationSyntaxHighlighter2 = new DraleLia.Common.UI.EquationSyntaxHighlighter();
					DraleLia.Common.UI.EquationSyntaxHighlighter equationSyntaxHighlighter3 = new DraleLia.Common.UI.EquationSyntaxHighlighter();
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquationsConfigDialog));
					DraleLia.Common.UI.EquationSyntaxHighlighter equationSyntaxHighlighter4 = new DraleLia.Common.UI.EquationSyntaxHighlighter();
					this.buttonOK = new System.Windows.Forms.Button();
					this.listErrors = new System.Windows.Forms.ListBox();
					this.labelYOfX = new System.Windows.Forms.Label();
					this.checkBoxDrawAxis = new System.Windows.Forms.CheckBox();
					this.groupBoxAxis = new System.Windows.Forms.GroupBox();
					this.checkBoxDrawAxisArrows = new System.Windows.Forms.CheckBox();
					this.buttonAxisReset = new System.Windows.Forms.Button();
					this.labelAxisWidth = new System.Windows.Forms.Label();
					this.buttonAxisColor = new System.Windows.Forms.Button();
					this.numericUpDownAxisWidth = new System.Windows.Forms.NumericUpDown();
					this.groupBoxFunction = new System.Windows.Forms.GroupBox();
					this.checkBoxDrawFunctionArrows = new System.Windows.Forms.CheckBox();
					this.buttonFunctionReset = new System.Windows.Forms.Button();
					this.checkBoxAntiAlias = new System.Windows.Forms.CheckBox();
					this.numericUpDownFunctionWidth = new System.Windows.Forms.NumericUpDown();
					this.labelFunctionWidth = new System.Windows.Forms.Label();
					this.buttonFunctionColor = new System.Windows.Forms.Button();
					this.buttonHelp = new System.Windows.Forms.Button();
					this.groupBoxOrigin = new System.Windows.Forms.GroupBox();
					this.positionBoxCombo = new PositionBoxCombo();
					this.tabControlEquations = new System.Windows.Forms.TabControl();
					this.tabPageNormal = new System.Windows.Forms.TabPage();
					this.equationBoxYofX = new CodeTextBox();
					this.tabPageParametric = new System.Windows.Forms.TabPage();
					this.equationBoxXofT = new CodeTextBox();
					this.equationBoxYofT = new CodeTextBox();
					this.labelXOfT = new System.Windows.Forms.Label();
					this.labelYOfT = new System.Windows.Forms.Label();
					this.tabPagePolar = new System.Windows.Forms.TabPage();
					this.resetButtonRotation = new ResetButton();
					this.resetButtonIncrement = new ResetButton();
					this.resetButtonEndTheta = new ResetButton();
					this.resetButtonStartTheta = new ResetButton();
					this.equationBoxRofTheta = new CodeTextBox();
					this.numericUpDownStartTheta = new System.Windows.Forms.NumericUpDown();
					this.numericUpDownEndTheta = new System.Windows.Forms.NumericUpDown();
					this.numericUpDownDTheta = new System.Windows.Forms.NumericUpDown();
					this.numericUpDownInitAngle = new System.Windows.Forms.NumericUpDown();
					this.labelRotation = new System.Windows.Forms.Label();
					this.labelIncrement = new System.Windows.Forms.Label();
					this.labelEndTheta = new System.Windows.Forms.Label();
					this.labelStartTheta = new System.Windows.Forms.Label();
					this.labelROfTheta = new System.Windows.Forms.Label();
					this.groupBoxEquation = new System.Windows.Forms.GroupBox();
					this.sliderBoxComboYScaling = new DraleLia.Common.UI.SliderBoxCombo();
					this.splitterLabelYAxisScaling = new DraleLia.Common.UI.SplitterLabel();
					this.splitterLabelXAxisScaling = new DraleLia.Common.UI.SplitterLabel();
					this.sliderBoxComboXScaling = new DraleLia.Common.UI.SliderBoxCombo();
					this.checkBoxAutoDraw = new System.Windows.Forms.CheckBox();
					this.buttonDraw = new System.Windows.Forms.Button();
					this.buttonSave = new System.Windows.Forms.Button();
					this.buttonLoad = new System.Windows.Forms.Button();
					this.buttonCancel = new System.Windows.Forms.Button();
					this.groupBoxShading = new System.Windows.Forms.GroupBox();
					this.buttonResetShading = new System.Windows.Forms.Button();
					this.labelShadingStyle = new System.Windows.Forms.Label();
					this.labelShadingMode = new System.Windows.Forms.Label();
					this.checkBoxShade = new System.Windows.Forms.CheckBox();
					this.buttonShadingColor2 = new System.Windows.Forms.Button();
					this.buttonShadingColor1 = new System.Windows.Forms.Button();
					this.comboBoxShadeMode = new System.Windows.Forms.ComboBox();
					this.comboBoxShadeStyle = new System.Windows.Forms.ComboBox();
					this.groupBoxAxis.SuspendLayout();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisWidth)).BeginInit();
					this.groupBoxFunction.SuspendLayout();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownFunctionWidth)).BeginInit();
					this.groupBoxOrigin.SuspendLayout();
					this.tabControlEquations.SuspendLayout();
					this.tabPageNormal.SuspendLayout();
					this.tabPageParametric.SuspendLayout();
					this.tabPagePolar.SuspendLayout();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartTheta)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndTheta)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownDTheta)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownInitAngle)).BeginInit();
					this.groupBoxEquation.SuspendLayout();
					this.groupBoxShading.SuspendLayout();
					this.SuspendLayout();
					// 
					// buttonOK
					// 
					this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonOK.Location = new System.Drawing.Point(622, 362);
					this.buttonOK.Name = "buttonOK";
					this.buttonOK.Size = new System.Drawing.Size(75, 23);
					this.buttonOK.TabIndex = 2;
					this.buttonOK.Text = "OK";
					this.buttonOK.UseVisualStyleBackColor = true;
					this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
					// 
					// listErrors
					// 
					this.listErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.listErrors.FormattingEnabled = true;
					this.listErrors.HorizontalScrollbar = true;
					this.listErrors.IntegralHeight = false;
					this.listErrors.Location = new System.Drawing.Point(6, 142);
					this.listErrors.Name = "listErrors";
					this.listErrors.Size = new System.Drawing.Size(403, 17);
					this.listErrors.TabIndex = 3;
					// 
					// labelYOfX
					// 
					this.labelYOfX.AutoSize = true;
					this.labelYOfX.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.labelYOfX.Location = new System.Drawing.Point(3, 9);
					this.labelYOfX.Name = "labelYOfX";
					this.labelYOfX.Size = new System.Drawing.Size(42, 15);
					this.labelYOfX.TabIndex = 5;
					this.labelYOfX.Text = "y(x)=";
					// 
					// checkBoxDrawAxis
					// 
					this.checkBoxDrawAxis.AutoSize = true;
					this.checkBoxDrawAxis.Checked = true;
					this.checkBoxDrawAxis.CheckState = System.Windows.Forms.CheckState.Checked;
					this.checkBoxDrawAxis.Location = new System.Drawing.Point(6, 19);
					this.checkBoxDrawAxis.Name = "checkBoxDrawAxis";
					this.checkBoxDrawAxis.Size = new System.Drawing.Size(73, 17);
					this.checkBoxDrawAxis.TabIndex = 7;
					this.checkBoxDrawAxis.Text = "Draw Axis";
					this.checkBoxDrawAxis.UseVisualStyleBackColor = true;
					this.checkBoxDrawAxis.CheckedChanged += new System.EventHandler(this.DrawAxisChanged);
					// 
					// groupBoxAxis
					// 
					this.groupBoxAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.groupBoxAxis.Controls.Add(this.checkBoxDrawAxisArrows);
					this.groupBoxAxis.Controls.Add(this.buttonAxisReset);
					this.groupBoxAxis.Controls.Add(this.labelAxisWidth);
					this.groupBoxAxis.Controls.Add(this.checkBoxDrawAxis);
					this.groupBoxAxis.Controls.Add(this.buttonAxisColor);
					this.groupBoxAxis.Controls.Add(this.numericUpDownAxisWidth);
					this.groupBoxAxis.Location = new System.Drawing.Point(435, 117);
					this.groupBoxAxis.Name = "groupBoxAxis";
					this.groupBoxAxis.Size = new System.Drawing.Size(171, 99);
					this.groupBoxAxis.TabIndex = 8;
					this.groupBoxAxis.TabStop = false;
					this.groupBoxAxis.Text = "Axis";
					// 
					// checkBoxDrawAxisArrows
					// 
					this.checkBoxDrawAxisArrows.AutoSize = true;
					this.checkBoxDrawAxisArrows.Checked = true;
					this.checkBoxDrawAxisArrows.CheckState = System.Windows.Forms.CheckState.Checked;
					this.checkBoxDrawAxisArrows.Location = new System.Drawing.Point(81, 19);
					this.checkBoxDrawAxisArrows.Name = "checkBoxDrawAxisArrows";
					this.checkBoxDrawAxisArrows.Size = new System.Drawing.Size(86, 17);
					this.checkBoxDrawAxisArrows.TabIndex = 13;
					this.checkBoxDrawAxisArrows.Text = "Draw Arrows";
					this.checkBoxDrawAxisArrows.UseVisualStyleBackColor = true;
					this.checkBoxDrawAxisArrows.CheckedChanged += new System.EventHandler(this.DrawArrowsChanged);
					// 
					// buttonAxisReset
					// 
					this.buttonAxisReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonAxisReset.Location = new System.Drawing.Point(87, 68);
					this.buttonAxisReset.Name = "buttonAxisReset";
					this.buttonAxisReset.Size = new System.Drawing.Size(75, 23);
					this.buttonAxisReset.TabIndex = 12;
					this.buttonAxisReset.Text = "Reset";
					this.buttonAxisReset.UseVisualStyleBackColor = true;
					this.buttonAxisReset.Click += new System.EventHandler(this.buttonAxisReset_Click);
					// 
					// labelAxisWidth
					// 
					this.labelAxisWidth.AutoSize = true;
					this.labelAxisWidth.Location = new System.Drawing.Point(6, 44);
					this.labelAxisWidth.Name = "labelAxisWidth";
					this.labelAxisWidth.Size = new System.Drawing.Size(38, 13);
					this.labelAxisWidth.TabIndex = 9;
					this.labelAxisWidth.Text = "Width:";
					// 
					// buttonAxisColor
					// 
					this.buttonAxisColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonAxisColor.Location = new System.Drawing.Point(6, 68);
					this.buttonAxisColor.Name = "buttonAxisColor";
					this.buttonAxisColor.Size = new System.Drawing.Size(75, 23);
					this.buttonAxisColor.TabIndex = 11;
					this.buttonAxisColor.Text = "Color";
					this.buttonAxisColor.UseVisualStyleBackColor = true;
					this.buttonAxisColor.Click += new System.EventHandler(this.buttonAxisColor_Click);
					// 
					// numericUpDownAxisWidth
					// 
					this.numericUpDownAxisWidth.Location = new System.Drawing.Point(50, 42);
					this.numericUpDownAxisWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
					this.numericUpDownAxisWidth.Name = "numericUpDownAxisWidth";
					this.numericUpDownAxisWidth.Size = new System.Drawing.Size(66, 20);
					this.numericUpDownAxisWidth.TabIndex = 10;
					this.numericUpDownAxisWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numericUpDownAxisWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
					this.numericUpDownAxisWidth.ValueChanged += new System.EventHandler(this.ValueChanged);
					this.numericUpDownAxisWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueChanged);
					// 
					// groupBoxFunction
					// 
					this.groupBoxFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.groupBoxFunction.Controls.Add(this.checkBoxDrawFunctionArrows);
					this.groupBoxFunction.Controls.Add(this.buttonFunctionReset);
					this.groupBoxFunction.Controls.Add(this.checkBoxAntiAlias);
					this.groupBoxFunction.Controls.Add(this.numericUpDownFunctionWidth);
					this.groupBoxFunction.Controls.Add(this.labelFunctionWidth);
					this.groupBoxFunction.Controls.Add(this.buttonFunctionColor);
					this.groupBoxFunction.Location = new System.Drawing.Point(435, 12);
					this.groupBoxFunction.Name = "groupBoxFunction";
					this.groupBoxFunction.Size = new System.Drawing.Size(169, 99);
					this.groupBoxFunction.TabIndex = 9;
					this.groupBoxFunction.TabStop = false;
					this.groupBoxFunction.Text = "Function";
					// 
					// checkBoxDrawFunctionArrows
					// 
					this.checkBoxDrawFunctionArrows.AutoSize = true;
					this.checkBoxDrawFunctionArrows.Checked = true;
					this.checkBoxDrawFunctionArrows.CheckState = System.Windows.Forms.CheckState.Checked;
					this.checkBoxDrawFunctionArrows.Location = new System.Drawing.Point(81, 19);
					this.checkBoxDrawFunctionArrows.Name = "checkBoxDrawFunctionArrows";
					this.checkBoxDrawFunctionArrows.Size = new System.Drawing.Size(86, 17);
					this.checkBoxDrawFunctionArrows.TabIndex = 14;
					this.checkBoxDrawFunctionArrows.Text = "Draw Arrows";
					this.checkBoxDrawFunctionArrows.UseVisualStyleBackColor = true;
					this.checkBoxDrawFunctionArrows.CheckedChanged += new System.EventHandler(this.DrawArrowsChanged);
					// 
					// buttonFunctionReset
					// 
					this.buttonFunctionReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonFunctionReset.Location = new System.Drawing.Point(87, 68);
					this.buttonFunctionReset.Name = "buttonFunctionReset";
					this.buttonFunctionReset.Size = new System.Drawing.Size(75, 23);
					this.buttonFunctionReset.TabIndex = 10;
					this.buttonFunctionReset.Text = "Reset";
					this.buttonFunctionReset.UseVisualStyleBackColor = true;
					this.buttonFunctionReset.Click += new System.EventHandler(this.buttonFunctionReset_Click);
					// 
					// checkBoxAntiAlias
					// 
					this.checkBoxAntiAlias.AutoSize = true;
					this.checkBoxAntiAlias.Checked = true;
					this.checkBoxAntiAlias.CheckState = System.Windows.Forms.CheckState.Checked;
					this.checkBoxAntiAlias.Location = new System.Drawing.Point(6, 19);
					this.checkBoxAntiAlias.Name = "checkBoxAntiAlias";
					this.checkBoxAntiAlias.Size = new System.Drawing.Size(69, 17);
					this.checkBoxAntiAlias.TabIndex = 13;
					this.checkBoxAntiAlias.Text = "Anti Alias";
					this.checkBoxAntiAlias.UseVisualStyleBackColor = true;
					this.checkBoxAntiAlias.CheckedChanged += new System.EventHandler(this.AntiAliasChanged);
					// 
					// numericUpDownFunctionWidth
					// 
					this.numericUpDownFunctionWidth.Location = new System.Drawing.Point(50, 42);
					this.numericUpDownFunctionWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
					this.numericUpDownFunctionWidth.Name = "numericUpDownFunctionWidth";
					this.numericUpDownFunctionWidth.Size = new System.Drawing.Size(66, 20);
					this.numericUpDownFunctionWidth.TabIndex = 1;
					this.numericUpDownFunctionWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numericUpDownFunctionWidth.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
					this.numericUpDownFunctionWidth.ValueChanged += new System.EventHandler(this.ValueChanged);
					this.numericUpDownFunctionWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueChanged);
					// 
					// labelFunctionWidth
					// 
					this.labelFunctionWidth.AutoSize = true;
					this.labelFunctionWidth.Location = new System.Drawing.Point(6, 44);
					this.labelFunctionWidth.Name = "labelFunctionWidth";
					this.labelFunctionWidth.Size = new System.Drawing.Size(38, 13);
					this.labelFunctionWidth.TabIndex = 12;
					this.labelFunctionWidth.Text = "Width:";
					// 
					// buttonFunctionColor
					// 
					this.buttonFunctionColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonFunctionColor.Location = new System.Drawing.Point(6, 68);
					this.buttonFunctionColor.Name = "buttonFunctionColor";
					this.buttonFunctionColor.Size = new System.Drawing.Size(75, 23);
					this.buttonFunctionColor.TabIndex = 0;
					this.buttonFunctionColor.Text = "Color";
					this.buttonFunctionColor.UseVisualStyleBackColor = true;
					this.buttonFunctionColor.Click += new System.EventHandler(this.buttonFunctionColor_Click);
					// 
					// buttonHelp
					// 
					this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonHelp.Location = new System.Drawing.Point(541, 362);
					this.buttonHelp.Name = "buttonHelp";
					this.buttonHelp.Size = new System.Drawing.Size(75, 23);
					this.buttonHelp.TabIndex = 10;
					this.buttonHelp.Text = "Help";
					this.buttonHelp.UseVisualStyleBackColor = true;
					this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
					// 
					// groupBoxOrigin
					// 
					this.groupBoxOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.groupBoxOrigin.Controls.Add(this.positionBoxCombo);
					this.groupBoxOrigin.Location = new System.Drawing.Point(435, 222);
					this.groupBoxOrigin.Name = "groupBoxOrigin";
					this.groupBoxOrigin.Size = new System.Drawing.Size(344, 130);
					this.groupBoxOrigin.TabIndex = 16;
					this.groupBoxOrigin.TabStop = false;
					this.groupBoxOrigin.Text = "Origin";
					// 
					// positionBoxCombo
					// 
					this.positionBoxCombo.Location = new System.Drawing.Point(6, 19);
					this.positionBoxCombo.MinimumSize = new System.Drawing.Size(0, 55);
					this.positionBoxCombo.Name = "positionBoxCombo";
					this.positionBoxCombo.Point = new System.Drawing.Point(0, 0);
					this.positionBoxCombo.Size = new System.Drawing.Size(332, 105);
					this.positionBoxCombo.TabIndex = 17;
					this.positionBoxCombo.PointChanged += new System.EventHandler(this.ValueChanged);
					// 
					// tabControlEquations
					// 
					this.tabControlEquations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.tabControlEquations.Controls.Add(this.tabPageNormal);
					this.tabControlEquations.Controls.Add(this.tabPageParametric);
					this.tabControlEquations.Controls.Add(this.tabPagePolar);
					this.tabControlEquations.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.tabControlEquations.Location = new System.Drawing.Point(6, 19);
					this.tabControlEquations.Name = "tabControlEquations";
					this.tabControlEquations.SelectedIndex = 0;
					this.tabControlEquations.Size = new System.Drawing.Size(403, 117);
					this.tabControlEquations.TabIndex = 17;
					this.tabControlEquations.SelectedIndexChanged += new System.EventHandler(this.TabChanged);
					// 
					// tabPageNormal
					// 
					this.tabPageNormal.BackColor = System.Drawing.SystemColors.Control;
					this.tabPageNormal.Controls.Add(this.equationBoxYofX);
					this.tabPageNormal.Controls.Add(this.labelYOfX);
					this.tabPageNormal.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.tabPageNormal.Location = new System.Drawing.Point(4, 24);
					this.tabPageNormal.Name = "tabPageNormal";
					this.tabPageNormal.Padding = new System.Windows.Forms.Padding(3);
					this.tabPageNormal.Size = new System.Drawing.Size(395, 89);
					this.tabPageNormal.TabIndex = 0;
					this.tabPageNormal.Text = "Normal";
					// 
					// equationBoxYofX
					// 
					this.equationBoxYofX.AcceptsTab = true;
					this.equationBoxYofX.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
					this.equationBoxYofX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.equationBoxYofX.DetectUrls = false;
					this.equationBoxYofX.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.equationBoxYofX.Location = new System.Drawing.Point(46, 6);
					this.equationBoxYofX.Multiline = false;
					this.equationBoxYofX.Name = "equationBoxYofX";
					this.equationBoxYofX.Size = new System.Drawing.Size(343, 22);
					equationSyntaxHighlighter1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					equationSyntaxHighlighter1.NormalColor = System.Drawing.Color.Black;
					this.equationBoxYofX.SyntaxHighlighter = equationSyntaxHighlighter1;
					this.equationBoxYofX.TabIndex = 6;
					this.equationBoxYofX.Text = "";
					this.equationBoxYofX.WordWrap = false;
					this.equationBoxYofX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EquationsBoxKeyPressed);
					this.equationBoxYofX.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EquationsBoxKeyPressed);
					// 
					// tabPageParametric
					// 
					this.tabPageParametric.BackColor = System.Drawing.SystemColors.Control;
					this.tabPageParametric.Controls.Add(this.equationBoxXofT);
					this.tabPageParametric.Controls.Add(this.equationBoxYofT);
					this.tabPageParametric.Controls.Add(this.labelXOfT);
					this.tabPageParametric.Controls.Add(this.labelYOfT);
					this.tabPageParametric.Location = new System.Drawing.Point(4, 24);
					this.tabPageParametric.Name = "tabPageParametric";
					this.tabPageParametric.Padding = new System.Windows.Forms.Padding(3);
					this.tabPageParametric.Size = new System.Drawing.Size(395, 89);
					this.tabPageParametric.TabIndex = 1;
					this.tabPageParametric.Text = "Parametric";
					// 
					// equationBoxXofT
					// 
					this.equationBoxXofT.AcceptsTab = true;
					this.equationBoxXofT.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
					this.equationBoxXofT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.equationBoxXofT.DetectUrls = false;
					this.equationBoxXofT.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.equationBoxXofT.Location = new System.Drawing.Point(46, 33);
					this.equationBoxXofT.Multiline = false;
					this.equationBoxXofT.Name = "equationBoxXofT";
					this.equationBoxXofT.Size = new System.Drawing.Size(343, 22);
					equationSyntaxHighlighter2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					equationSyntaxHighlighter2.NormalColor = System.Drawing.Color.Black;
					this.equationBoxXofT.SyntaxHighlighter = equationSyntaxHighlighter2;
					this.equationBoxXofT.TabIndex = 8;
					this.equationBoxXofT.Text = "";
					this.equationBoxXofT.WordWrap = false;
					this.equationBoxXofT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EquationsBoxKeyPressed);
					this.equationBoxXofT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EquationsBoxKeyPressed);
					// 
					// equationBoxYofT
					// 
					this.equationBoxYofT.AcceptsTab = true;
					this.equationBoxYofT.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
					this.equationBoxYofT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.equationBoxYofT.DetectUrls = false;
					this.equationBoxYofT.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.equationBoxYofT.Location = new System.Drawing.Point(46, 6);
					this.equationBoxYofT.Multiline = false;
					this.equationBoxYofT.Name = "equationBoxYofT";
					this.equationBoxYofT.Size = new System.Drawing.Size(343, 22);
					equationSyntaxHighlighter3.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					equationSyntaxHighlighter3.NormalColor = System.Drawing.Color.Black;
					this.equationBoxYofT.SyntaxHighlighter = equationSyntaxHighlighter3;
					this.equationBoxYofT.TabIndex = 7;
					this.equationBoxYofT.Text = "";
					this.equationBoxYofT.WordWrap = false;
					this.equationBoxYofT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EquationsBoxKeyPressed);
					this.equationBoxYofT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EquationsBoxKeyPressed);
					// 
					// labelXOfT
					// 
					this.labelXOfT.AutoSize = true;
					this.labelXOfT.Location = new System.Drawing.Point(3, 36);
					this.labelXOfT.Name = "labelXOfT";
					this.labelXOfT.Size = new System.Drawing.Size(42, 15);
					this.labelXOfT.TabIndex = 1;
					this.labelXOfT.Text = "x(t)=";
					// 
					// labelYOfT
					// 
					this.labelYOfT.AutoSize = true;
					this.labelYOfT.Location = new System.Drawing.Point(3, 9);
					this.labelYOfT.Name = "labelYOfT";
					this.labelYOfT.Size = new System.Drawing.Size(42, 15);
					this.labelYOfT.TabIndex = 0;
					this.labelYOfT.Text = "y(t)=";
					// 
					// tabPagePolar
					// 
					this.tabPagePolar.BackColor = System.Drawing.SystemColors.Control;
					this.tabPagePolar.Controls.Add(this.resetButtonRotation);
					this.tabPagePolar.Controls.Add(this.resetButtonIncrement);
					this.tabPagePolar.Controls.Add(this.resetButtonEndTheta);
					this.tabPagePolar.Controls.Add(this.resetButtonStartTheta);
					this.tabPagePolar.Controls.Add(this.equationBoxRofTheta);
					this.tabPagePolar.Controls.Add(this.numericUpDownStartTheta);
					this.tabPagePolar.Controls.Add(this.numericUpDownEndTheta);
					this.tabPagePolar.Controls.Add(this.numericUpDownDTheta);
					this.tabPagePolar.Controls.Add(this.numericUpDownInitAngle);
					this.tabPagePolar.Controls.Add(this.labelRotation);
					this.tabPagePolar.Controls.Add(this.labelIncrement);
					this.tabPagePolar.Controls.Add(this.labelEndTheta);
					this.tabPagePolar.Controls.Add(this.labelStartTheta);
					this.tabPagePolar.Controls.Add(this.labelROfTheta);
					this.tabPagePolar.Location = new System.Drawing.Point(4, 24);
					this.tabPagePolar.Name = "tabPagePolar";
					this.tabPagePolar.Padding = new System.Windows.Forms.Padding(3);
					this.tabPagePolar.Size = new System.Drawing.Size(395, 89);
					this.tabPagePolar.TabIndex = 2;
					this.tabPagePolar.Text = "Polar";
					// 
					// resetButtonRotation
					// 
					this.resetButtonRotation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.resetButtonRotation.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonRotation.Image")));
					this.resetButtonRotation.Location = new System.Drawing.Point(197, 61);
					this.resetButtonRotation.Name = "resetButtonRotation";
					this.resetButtonRotation.Size = new System.Drawing.Size(20, 20);
					this.resetButtonRotation.TabIndex = 14;
					this.resetButtonRotation.Text = null;
					this.resetButtonRotation.UseVisualStyleBackColor = true;
					this.resetButtonRotation.Click += new System.EventHandler(this.resetButtonRotation_Click);
					// 
					// resetButtonIncrement
					// 
					this.resetButtonIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.resetButtonIncrement.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonIncrement.Image")));
					this.resetButtonIncrement.Location = new System.Drawing.Point(197, 34);
					this.resetButtonIncrement.Name = "resetButtonIncrement";
					this.resetButtonIncrement.Size = new System.Drawing.Size(20, 20);
					this.resetButtonIncrement.TabIndex = 13;
					this.resetButtonIncrement.Text = null;
					this.resetButtonIncrement.UseVisualStyleBackColor = true;
					this.resetButtonIncrement.Click += new System.EventHandler(this.resetButtonIncrement_Click);
					// 
					// resetButtonEndTheta
					// 
					this.resetButtonEndTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.resetButtonEndTheta.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonEndTheta.Image")));
					this.resetButtonEndTheta.Location = new System.Drawing.Point(369, 61);
					this.resetButtonEndTheta.Name = "resetButtonEndTheta";
					this.resetButtonEndTheta.Size = new System.Drawing.Size(20, 20);
					this.resetButtonEndTheta.TabIndex = 12;
					this.resetButtonEndTheta.Text = null;
					this.resetButtonEndTheta.UseVisualStyleBackColor = true;
					this.resetButtonEndTheta.Click += new System.EventHandler(this.resetButtonEndTheta_Click);
					// 
					// resetButtonStartTheta
					// 
					this.resetButtonStartTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.resetButtonStartTheta.Image = ((System.Drawing.Image)(resources.GetObject("resetButtonStartTheta.Image")));
					this.resetButtonStartTheta.Location = new System.Drawing.Point(369, 34);
					this.resetButtonStartTheta.Name = "resetButtonStartTheta";
					this.resetButtonStartTheta.Size = new System.Drawing.Size(20, 20);
					this.resetButtonStartTheta.TabIndex = 11;
					this.resetButtonStartTheta.Text = null;
					this.resetButtonStartTheta.UseVisualStyleBackColor = true;
					this.resetButtonStartTheta.Click += new System.EventHandler(this.resetButtonStartTheta_Click);
					// 
					// equationBoxRofTheta
					// 
					this.equationBoxRofTheta.AcceptsTab = true;
					this.equationBoxRofTheta.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
					this.equationBoxRofTheta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.equationBoxRofTheta.DetectUrls = false;
					this.equationBoxRofTheta.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					this.equationBoxRofTheta.Location = new System.Drawing.Point(79, 6);
					this.equationBoxRofTheta.Multiline = false;
					this.equationBoxRofTheta.Name = "equationBoxRofTheta";
					this.equationBoxRofTheta.Size = new System.Drawing.Size(310, 22);
					equationSyntaxHighlighter4.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					equationSyntaxHighlighter4.NormalColor = System.Drawing.Color.Black;
					this.equationBoxRofTheta.SyntaxHighlighter = equationSyntaxHighlighter4;
					this.equationBoxRofTheta.TabIndex = 9;
					this.equationBoxRofTheta.Text = "";
					this.equationBoxRofTheta.WordWrap = false;
					this.equationBoxRofTheta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EquationsBoxKeyPressed);
					this.equationBoxRofTheta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EquationsBoxKeyPressed);
					// 
					// numericUpDownStartTheta
					// 
					this.numericUpDownStartTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.numericUpDownStartTheta.DecimalPlaces = 3;
					this.numericUpDownStartTheta.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
					this.numericUpDownStartTheta.Location = new System.Drawing.Point(288, 35);
					this.numericUpDownStartTheta.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
					this.numericUpDownStartTheta.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
					this.numericUpDownStartTheta.Name = "numericUpDownStartTheta";
					this.numericUpDownStartTheta.Size = new System.Drawing.Size(75, 21);
					this.numericUpDownStartTheta.TabIndex = 9;
					this.numericUpDownStartTheta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numericUpDownStartTheta.ValueChanged += new System.EventHandler(this.StartValueChanged);
					this.numericUpDownStartTheta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueChanged);
					// 
					// numericUpDownEndTheta
					// 
					this.numericUpDownEndTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.numericUpDownEndTheta.DecimalPlaces = 3;
					this.numericUpDownEndTheta.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
					this.numericUpDownEndTheta.Location = new System.Drawing.Point(288, 62);
					this.numericUpDownEndTheta.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
					this.numericUpDownEndTheta.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
					this.numericUpDownEndTheta.Name = "numericUpDownEndTheta";
					this.numericUpDownEndTheta.Size = new System.Drawing.Size(75, 21);
					this.numericUpDownEndTheta.TabIndex = 8;
					this.numericUpDownEndTheta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numericUpDownEndTheta.Value = new decimal(new int[] {
            6283,
            0,
            0,
            196608});
					this.numericUpDownEndTheta.ValueChanged += new System.EventHandler(this.EndValueChanged);
					this.numericUpDownEndTheta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueChanged);
					// 
					// numericUpDownDTheta
					// 
					this.numericUpDownDTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.numericUpDownDTheta.DecimalPlaces = 3;
					this.numericUpDownDTheta.Font = new System.Drawing.Font("Courier New", 9F);
					this.numericUpDownDTheta.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
					this.numericUpDownDTheta.Location = new System.Drawing.Point(116, 34);
					this.numericUpDownDTheta.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            196608});
					this.numericUpDownDTheta.Name = "numericUpDownDTheta";
					this.numericUpDownDTheta.Size = new System.Drawing.Size(75, 21);
					this.numericUpDownDTheta.TabIndex = 7;
					this.numericUpDownDTheta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numericUpDownDTheta.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
					this.numericUpDownDTheta.ValueChanged += new System.EventHandler(this.ValueChanged);
					this.numericUpDownDTheta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueChanged);
					// 
					// numericUpDownInitAngle
					// 
					this.numericUpDownInitAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.numericUpDownInitAngle.DecimalPlaces = 3;
					this.numericUpDownInitAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
					this.numericUpDownInitAngle.Location = new System.Drawing.Point(116, 62);
					this.numericUpDownInitAngle.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
					this.numericUpDownInitAngle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
					this.numericUpDownInitAngle.Name = "numericUpDownInitAngle";
					this.numericUpDownInitAngle.Size = new System.Drawing.Size(75, 21);
					this.numericUpDownInitAngle.TabIndex = 6;
					this.numericUpDownInitAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
					this.numericUpDownInitAngle.ValueChanged += new System.EventHandler(this.ValueChanged);
					this.numericUpDownInitAngle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValueChanged);
					// 
					// labelRotation
					// 
					this.labelRotation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.labelRotation.AutoSize = true;
					this.labelRotation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
					this.labelRotation.Location = new System.Drawing.Point(60, 65);
					this.labelRotation.Name = "labelRotation";
					this.labelRotation.Size = new System.Drawing.Size(50, 13);
					this.labelRotation.TabIndex = 5;
					this.labelRotation.Text = "Rotation:";
					// 
					// labelIncrement
					// 
					this.labelIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.labelIncrement.AutoSize = true;
					this.labelIncrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
					this.labelIncrement.Location = new System.Drawing.Point(53, 37);
					this.labelIncrement.Name = "labelIncrement";
					this.labelIncrement.Size = new System.Drawing.Size(57, 13);
					this.labelIncrement.TabIndex = 4;
					this.labelIncrement.Text = "Increment:";
					// 
					// labelEndTheta
					// 
					this.labelEndTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.labelEndTheta.AutoSize = true;
					this.labelEndTheta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
					this.labelEndTheta.Location = new System.Drawing.Point(226, 65);
					this.labelEndTheta.Name = "labelEndTheta";
					this.labelEndTheta.Size = new System.Drawing.Size(56, 13);
					this.labelEndTheta.TabIndex = 3;
					this.labelEndTheta.Text = "End theta:";
					// 
					// labelStartTheta
					// 
					this.labelStartTheta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.labelStartTheta.AutoSize = true;
					this.labelStartTheta.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.labelStartTheta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
					this.labelStartTheta.Location = new System.Drawing.Point(223, 38);
					this.labelStartTheta.Name = "labelStartTheta";
					this.labelStartTheta.Size = new System.Drawing.Size(59, 13);
					this.labelStartTheta.TabIndex = 2;
					this.labelStartTheta.Text = "Start theta:";
					// 
					// labelROfTheta
					// 
					this.labelROfTheta.AutoSize = true;
					this.labelROfTheta.Location = new System.Drawing.Point(3, 9);
					this.labelROfTheta.Name = "labelROfTheta";
					this.labelROfTheta.Size = new System.Drawing.Size(70, 15);
					this.labelROfTheta.TabIndex = 1;
					this.labelROfTheta.Text = "r(theta)=";
					// 
					// groupBoxEquation
					// 
					this.groupBoxEquation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.groupBoxEquation.Controls.Add(this.sliderBoxComboYScaling);
					this.groupBoxEquation.Controls.Add(this.splitterLabelYAxisScaling);
					this.groupBoxEquation.Controls.Add(this.splitterLabelXAxisScaling);
					this.groupBoxEquation.Controls.Add(this.sliderBoxComboXScaling);
					this.groupBoxEquation.Controls.Add(this.checkBoxAutoDraw);
					this.groupBoxEquation.Controls.Add(this.buttonDraw);
					this.groupBoxEquation.Controls.Add(this.buttonSave);
					this.groupBoxEquation.Controls.Add(this.buttonLoad);
					this.groupBoxEquation.Controls.Add(this.listErrors);
					this.groupBoxEquation.Controls.Add(this.tabControlEquations);
					this.groupBoxEquation.Location = new System.Drawing.Point(12, 12);
					this.groupBoxEquation.Name = "groupBoxEquation";
					this.groupBoxEquation.Size = new System.Drawing.Size(417, 308);
					this.groupBoxEquation.TabIndex = 18;
					this.groupBoxEquation.TabStop = false;
					this.groupBoxEquation.Text = "Equation";
					// 
					// sliderBoxComboYScaling
					// 
					this.sliderBoxComboYScaling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.sliderBoxComboYScaling.DefaultValue = 100;
					this.sliderBoxComboYScaling.Increment = 1;
					this.sliderBoxComboYScaling.Location = new System.Drawing.Point(6, 243);
					this.sliderBoxComboYScaling.Maximum = 500;
					this.sliderBoxComboYScaling.Minimum = 20;
					this.sliderBoxComboYScaling.Name = "sliderBoxComboYScaling";
					this.sliderBoxComboYScaling.Size = new System.Drawing.Size(403, 30);
					this.sliderBoxComboYScaling.TabIndex = 0;
					this.sliderBoxComboYScaling.Value = 100;
					this.sliderBoxComboYScaling.ValueChanged += new System.EventHandler(this.ValueChanged);
					// 
					// splitterLabelYAxisScaling
					// 
					this.splitterLabelYAxisScaling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.splitterLabelYAxisScaling.Header = "Y Axis Scaling";
					this.splitterLabelYAxisScaling.Location = new System.Drawing.Point(6, 222);
					this.splitterLabelYAxisScaling.MinimumSize = new System.Drawing.Size(74, 13);
					this.splitterLabelYAxisScaling.Name = "splitterLabelYAxisScaling";
					this.splitterLabelYAxisScaling.Size = new System.Drawing.Size(403, 15);
					this.splitterLabelYAxisScaling.TabIndex = 24;
					// 
					// splitterLabelXAxisScaling
					// 
					this.splitterLabelXAxisScaling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.splitterLabelXAxisScaling.Header = "X Axis Scaling";
					this.splitterLabelXAxisScaling.Location = new System.Drawing.Point(6, 165);
					this.splitterLabelXAxisScaling.MinimumSize = new System.Drawing.Size(74, 13);
					this.splitterLabelXAxisScaling.Name = "splitterLabelXAxisScaling";
					this.splitterLabelXAxisScaling.Size = new System.Drawing.Size(403, 15);
					this.splitterLabelXAxisScaling.TabIndex = 1;
					// 
					// sliderBoxComboXScaling
					// 
					this.sliderBoxComboXScaling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.sliderBoxComboXScaling.DefaultValue = 100;
					this.sliderBoxComboXScaling.Increment = 1;
					this.sliderBoxComboXScaling.Location = new System.Drawing.Point(6, 186);
					this.sliderBoxComboXScaling.Maximum = 500;
					this.sliderBoxComboXScaling.Minimum = 20;
					this.sliderBoxComboXScaling.Name = "sliderBoxComboXScaling";
					this.sliderBoxComboXScaling.Size = new System.Drawing.Size(403, 30);
					this.sliderBoxComboXScaling.TabIndex = 0;
					this.sliderBoxComboXScaling.Value = 100;
					this.sliderBoxComboXScaling.ValueChanged += new System.EventHandler(this.ValueChanged);
					// 
					// checkBoxAutoDraw
					// 
					this.checkBoxAutoDraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.checkBoxAutoDraw.AutoSize = true;
					this.checkBoxAutoDraw.Checked = true;
					this.checkBoxAutoDraw.CheckState = System.Windows.Forms.CheckState.Checked;
					this.checkBoxAutoDraw.Location = new System.Drawing.Point(87, 283);
					this.checkBoxAutoDraw.Name = "checkBoxAutoDraw";
					this.checkBoxAutoDraw.Size = new System.Drawing.Size(76, 17);
					this.checkBoxAutoDraw.TabIndex = 23;
					this.checkBoxAutoDraw.Text = "Auto Draw";
					this.checkBoxAutoDraw.UseVisualStyleBackColor = true;
					this.checkBoxAutoDraw.CheckedChanged += new System.EventHandler(this.AutoDrawChanged);
					// 
					// buttonDraw
					// 
					this.buttonDraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.buttonDraw.Enabled = false;
					this.buttonDraw.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonDraw.Location = new System.Drawing.Point(6, 279);
					this.buttonDraw.Name = "buttonDraw";
					this.buttonDraw.Size = new System.Drawing.Size(75, 23);
					this.buttonDraw.TabIndex = 22;
					this.buttonDraw.Text = "Draw";
					this.buttonDraw.UseVisualStyleBackColor = true;
					this.buttonDraw.Click += new System.EventHandler(this.buttonDraw_Click);
					// 
					// buttonSave
					// 
					this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonSave.Location = new System.Drawing.Point(253, 279);
					this.buttonSave.Name = "buttonSave";
					this.buttonSave.Size = new System.Drawing.Size(75, 23);
					this.buttonSave.TabIndex = 21;
					this.buttonSave.Text = "Save";
					this.buttonSave.UseVisualStyleBackColor = true;
					this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
					// 
					// buttonLoad
					// 
					this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.buttonLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonLoad.Location = new System.Drawing.Point(334, 279);
					this.buttonLoad.Name = "buttonLoad";
					this.buttonLoad.Size = new System.Drawing.Size(75, 23);
					this.buttonLoad.TabIndex = 20;
					this.buttonLoad.Text = "Load";
					this.buttonLoad.UseVisualStyleBackColor = true;
					this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
					// 
					// buttonCancel
					// 
					this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonCancel.Location = new System.Drawing.Point(703, 362);
					this.buttonCancel.Name = "buttonCancel";
					this.buttonCancel.Size = new System.Drawing.Size(75, 23);
					this.buttonCancel.TabIndex = 19;
					this.buttonCancel.Text = "Cancel";
					this.buttonCancel.UseVisualStyleBackColor = true;
					this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click_1);
					// 
					// groupBoxShading
					// 
					this.groupBoxShading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.groupBoxShading.Controls.Add(this.buttonResetShading);
					this.groupBoxShading.Controls.Add(this.labelShadingStyle);
					this.groupBoxShading.Controls.Add(this.labelShadingMode);
					this.groupBoxShading.Controls.Add(this.checkBoxShade);
					this.groupBoxShading.Controls.Add(this.buttonShadingColor2);
					this.groupBoxShading.Controls.Add(this.buttonShadingColor1);
					this.groupBoxShading.Controls.Add(this.comboBoxShadeMode);
					this.groupBoxShading.Controls.Add(this.comboBoxShadeStyle);
					this.groupBoxShading.Location = new System.Drawing.Point(610, 12);
					this.groupBoxShading.Name = "groupBoxShading";
					this.groupBoxShading.Size = new System.Drawing.Size(169, 204);
					this.groupBoxShading.TabIndex = 15;
					this.groupBoxShading.TabStop = false;
					this.groupBoxShading.Text = "Shading";
					// 
					// buttonResetShading
					// 
					this.buttonResetShading.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonResetShading.Location = new System.Drawing.Point(88, 173);
					this.buttonResetShading.Name = "buttonResetShading";
					this.buttonResetShading.Size = new System.Drawing.Size(75, 23);
					this.buttonResetShading.TabIndex = 7;
					this.buttonResetShading.Text = "Reset";
					this.buttonResetShading.UseVisualStyleBackColor = true;
					this.buttonResetShading.Click += new System.EventHandler(this.buttonResetShading_Click);
					// 
					// labelShadingStyle
					// 
					this.labelShadingStyle.AutoSize = true;
					this.labelShadingStyle.Location = new System.Drawing.Point(5, 79);
					this.labelShadingStyle.Name = "labelShadingStyle";
					this.labelShadingStyle.Size = new System.Drawing.Size(72, 13);
					this.labelShadingStyle.TabIndex = 6;
					this.labelShadingStyle.Text = "Shading Style";
					// 
					// labelShadingMode
					// 
					this.labelShadingMode.AutoSize = true;
					this.labelShadingMode.Location = new System.Drawing.Point(7, 39);
					this.labelShadingMode.Name = "labelShadingMode";
					this.labelShadingMode.Size = new System.Drawing.Size(76, 13);
					this.labelShadingMode.TabIndex = 5;
					this.labelShadingMode.Text = "Shading Mode";
					// 
					// checkBoxShade
					// 
					this.checkBoxShade.AutoSize = true;
					this.checkBoxShade.Location = new System.Drawing.Point(10, 19);
					this.checkBoxShade.Name = "checkBoxShade";
					this.checkBoxShade.Size = new System.Drawing.Size(57, 17);
					this.checkBoxShade.TabIndex = 4;
					this.checkBoxShade.Text = "Shade";
					this.checkBoxShade.UseVisualStyleBackColor = true;
					this.checkBoxShade.CheckedChanged += new System.EventHandler(this.ShadeChanged);
					// 
					// buttonShadingColor2
					// 
					this.buttonShadingColor2.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonShadingColor2.Location = new System.Drawing.Point(87, 122);
					this.buttonShadingColor2.Name = "buttonShadingColor2";
					this.buttonShadingColor2.Size = new System.Drawing.Size(75, 23);
					this.buttonShadingColor2.TabIndex = 3;
					this.buttonShadingColor2.Text = "Color 2";
					this.buttonShadingColor2.UseVisualStyleBackColor = true;
					this.buttonShadingColor2.Click += new System.EventHandler(this.buttonShadingColor2_Click);
					// 
					// buttonShadingColor1
					// 
					this.buttonShadingColor1.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.buttonShadingColor1.Location = new System.Drawing.Point(6, 122);
					this.buttonShadingColor1.Name = "buttonShadingColor1";
					this.buttonShadingColor1.Size = new System.Drawing.Size(75, 23);
					this.buttonShadingColor1.TabIndex = 2;
					this.buttonShadingColor1.Text = "Color 1";
					this.buttonShadingColor1.UseVisualStyleBackColor = true;
					this.buttonShadingColor1.Click += new System.EventHandler(this.buttonShadingColor1_Click);
					// 
					// comboBoxShadeMode
					// 
					this.comboBoxShadeMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.comboBoxShadeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
					this.comboBoxShadeMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.comboBoxShadeMode.FormattingEnabled = true;
					this.comboBoxShadeMode.Items.AddRange(new object[] {
            "Between function and x axis",
            "Between function and y axis",
            "Below function",
            "Above function",
            "To the left",
            "To the Right",
            "Between function and origin"});
					this.comboBoxShadeMode.Location = new System.Drawing.Point(5, 55);
					this.comboBoxShadeMode.Name = "comboBoxShadeMode";
					this.comboBoxShadeMode.Size = new System.Drawing.Size(158, 21);
					this.comboBoxShadeMode.TabIndex = 1;
					this.comboBoxShadeMode.SelectedIndexChanged += new System.EventHandler(this.ShadingModeChanged);
					// 
					// comboBoxShadeStyle
					// 
					this.comboBoxShadeStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.comboBoxShadeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
					this.comboBoxShadeStyle.FlatStyle = System.Windows.Forms.FlatStyle.System;
					this.comboBoxShadeStyle.FormattingEnabled = true;
					this.comboBoxShadeStyle.Location = new System.Drawing.Point(6, 95);
					this.comboBoxShadeStyle.Name = "comboBoxShadeStyle";
					this.comboBoxShadeStyle.Size = new System.Drawing.Size(157, 21);
					this.comboBoxShadeStyle.TabIndex = 0;
					this.comboBoxShadeStyle.SelectedIndexChanged += new System.EventHandler(this.ShadeStyleChanged);
					// 
					// EquationsConfigDialog
					// 
					this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
					this.CancelButton = this.buttonCancel;
					this.ClientSize = new System.Drawing.Size(790, 397);
					this.Controls.Add(this.groupBoxShading);
					this.Controls.Add(this.buttonCancel);
					this.Controls.Add(this.groupBoxEquation);
					this.Controls.Add(this.groupBoxOrigin);
					this.Controls.Add(this.buttonHelp);
					this.Controls.Add(this.groupBoxFunction);
					this.Controls.Add(this.groupBoxAxis);
					this.Controls.Add(this.buttonOK);
					this.Name = "EquationsConfigDialog";
					this.Text = "Equations";
					this.Controls.SetChildIndex(this.buttonOK, 0);
					this.Controls.SetChildIndex(this.groupBoxAxis, 0);
					this.Controls.SetChildIndex(this.groupBoxFunction, 0);
					this.Controls.SetChildIndex(this.buttonHelp, 0);
					this.Controls.SetChildIndex(this.groupBoxOrigin, 0);
					this.Controls.SetChildIndex(this.groupBoxEquation, 0);
					this.Controls.SetChildIndex(this.buttonCancel, 0);
					this.Controls.SetChildIndex(this.groupBoxShading, 0);
					this.groupBoxAxis.ResumeLayout(false);
					this.groupBoxAxis.PerformLayout();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxisWidth)).EndInit();
					this.groupBoxFunction.ResumeLayout(false);
					this.groupBoxFunction.PerformLayout();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownFunctionWidth)).EndInit();
					this.groupBoxOrigin.ResumeLayout(false);
					this.tabControlEquations.ResumeLayout(false);
					this.tabPageNormal.ResumeLayout(false);
					this.tabPageNormal.PerformLayout();
					this.tabPageParametric.ResumeLayout(false);
					this.tabPageParametric.PerformLayout();
					this.tabPagePolar.ResumeLayout(false);
					this.tabPagePolar.PerformLayout();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartTheta)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndTheta)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownDTheta)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.numericUpDownInitAngle)).EndInit();
					this.groupBoxEquation.ResumeLayout(false);
					this.groupBoxEquation.PerformLayout();
					this.groupBoxShading.ResumeLayout(false);
					this.groupBoxShading.PerformLayout();
					this.ResumeLayout(false);

				}
			#endregion

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	#endregion

	#region Events and their functions
			#region Buttons
				/// <summary>
				/// Build filter and close dialog.
				/// </summary>
				private void buttonOK_Click(object sender,EventArgs e){
					// The dialog only closes with OK when the current inputs compile into an
					// effect. Otherwise it stays open with the errors listed.
					if(Build()){
						FinishTokenUpdate();
						DialogResult = DialogResult.OK;
						Close();
					}
				}

				/// <summary>
				/// Close dialog.
				/// </summary>
				private void buttonCancel_Click(object sender,EventArgs e){
					Close();
				}

				private void FinishTokenUpdate(object sender,EventArgs e){
					base.FinishTokenUpdate();
				}

				/// <summary>
				/// Arrows belong to the axis, so that checkbox is only enabled while the axis is
				/// drawn.
				/// </summary>
				private void DrawAxisChanged(object sender,EventArgs e){
					if (checkBoxDrawAxis.Checked){
						checkBoxDrawAxisArrows.Enabled = true;
					}
					else{
						checkBoxDrawAxisArrows.Enabled = false;
					}
					if(!ignore){
						Build();
					}
				}

				/// <summary>
				/// The colour lives in a field, not a control, so it is rebuilt at once rather than
				/// through the timer.
				/// </summary>
				private void buttonAxisColor_Click(object sender,EventArgs e){
					ColorDialog cd = new ColorDialog();
					cd.Color = axisColor;
					if (cd.ShowDialog() == DialogResult.OK) {
						axisColor = cd.Color;
						Build();
					}
					cd.Dispose();
				}

				private void AntiAliasChanged(object sender,EventArgs e){
					if(!ignore){
						Build();
					}
				}

				private void buttonFunctionColor_Click(object sender,EventArgs e){
					ColorDialog cd = new ColorDialog();
					cd.Color = functionColor;
					if (cd.ShowDialog() == DialogResult.OK) {
						functionColor = cd.Color;
						Build();
					}
					cd.Dispose();
				}

				/// <summary>
				/// Show the help dialog.
				/// </summary>
				private void buttonHelp_Click(object sender,EventArgs e){
					HelpDialog hd = new HelpDialog();
					hd.ShowDialog();
				}

				/// <summary>
				/// Reset axis.
				/// </summary>
				private void buttonAxisReset_Click(object sender,EventArgs e){
					// ignore keeps the handlers from compiling after every single change. One
					// Build follows at the end.
					ignore = true;
					checkBoxDrawAxis.Checked = true;
					checkBoxDrawAxisArrows.Checked = true;
					numericUpDownAxisWidth.Value = 4;
					axisColor = Color.Red;
					ignore = false;
					Build();
				}

				/// <summary>
				/// Reset function.
				/// </summary>
				private void buttonFunctionReset_Click(object sender,EventArgs e){
					ignore = true;
					checkBoxAntiAlias.Checked = true;
					checkBoxDrawFunctionArrows.Checked = true;
					numericUpDownFunctionWidth.Value = 4;
					functionColor = Color.Black;
					ignore = false;
					Build();
				}
			#endregion

			#region Any Update
				private void Update(object sender, EventArgs e){
					if(!ignore){Build();}
				}

				/// <summary>
				/// Return compiles at once. With auto draw on, every key restarts the one-second
				/// delay, so compiling waits for a pause in typing.
				/// </summary>
				private void EquationsBoxKeyPressed(object sender, KeyEventArgs e){
					if(e.KeyCode == Keys.Return){
						Build ();
					}
					if(checkBoxAutoDraw.Checked){
						delayTimer.Stop();
						delayTimer.Enabled = false;
						delayTimer.Enabled = true;
						delayTimer.Start();
					}
				}
			#endregion

			#region TabChanged
				/// <summary>
				/// Event for when the selected tab is changed.
				/// </summary>
				private void TabChanged(object sender, EventArgs e){
					// Tabs are told apart by caption, which requires the three captions to stay
					// distinct after localization.
					if (tabControlEquations.SelectedTab.Text == tabPageNormal.Text)
					{
						equationType = EquationType.Normal;
						groupBoxEquation.Height = GROUPBOXHEIGHT1;
					}
					else if (tabControlEquations.SelectedTab.Text == tabPageParametric.Text)
					{
						equationType = EquationType.Parametric;
						groupBoxEquation.Height = GROUPBOXHEIGHT2;
					}
					else if (tabControlEquations.SelectedTab.Text == tabPagePolar.Text)
					{
						equationType = EquationType.Polar;
						groupBoxEquation.Height = GROUPBOXHEIGHT3;
					}
					if(!ignore)
					{
						Build();
					}
				}
			#endregion

			#region ValueChanged
				/// <summary>
				/// Event for when a numeric up/down control is changed.
				/// </summary>
				private void ValueChanged(Object sender,EventArgs e){
					// Rotation wraps around: above 6.293 it jumps to 0, and below 0 it jumps to
					// 6.293. Setting Value raises this handler again, and the value is then in
					// range.
					if(sender == numericUpDownInitAngle)
					{
						if ((double)numericUpDownInitAngle.Value > 6.293)
						{
							numericUpDownInitAngle.Value = 0;
						}
						else if(numericUpDownInitAngle.Value < 0)
						{
							numericUpDownInitAngle.Value = 6.293m;
						}
					}

					// Restarts the one-second delay. delayTimerBuild compiles only if an input
					// differs from the last build.
					delayTimer.Stop();
					delayTimer.Enabled = false;
					delayTimer.Enabled = true;
					delayTimer.Start();
				}

				private void buttonCancel_Click_1(object sender, EventArgs e){
					// Setting DialogResult on a modal form closes it.
					DialogResult = DialogResult.Cancel;
				}
			#endregion

			#region ValueKeyPressed
				/// <summary>
				/// Event for when a numeric up/down control is changed.
				/// </summary>
				private void ValueChanged(Object sender,KeyPressEventArgs e){
					delayTimer.Stop();
					delayTimer.Enabled = false;
					delayTimer.Enabled = true;
					delayTimer.Start();
				}

				private void DrawArrowsChanged(Object sender,EventArgs e){
					if(!ignore){
						Build();
					}
				}
			#endregion
			
			#region SpecialUpDownUpdates
				/// <summary>
				/// Event for when the end value of the theta equations is changed.
				/// </summary>
				private void EndValueChanged(Object sender,EventArgs e){
					// Keeps start <= end by lowering start. StartValueChanged does the reverse,
					// and the event raised again finds the values already in order.
					if (numericUpDownEndTheta.Value < numericUpDownStartTheta.Value)
					{
						numericUpDownStartTheta.Value = numericUpDownEndTheta.Value;
					}
					delayTimer.Stop();
					delayTimer.Enabled = false;
					delayTimer.Enabled = true;
					delayTimer.Start();
				}

				/// <summary>
				/// Event for when the start value of the theta equations is changed.
				/// </summary>
				private void StartValueChanged(Object sender,EventArgs e){
					if (numericUpDownEndTheta.Value < numericUpDownStartTheta.Value)
					{
						numericUpDownEndTheta.Value = numericUpDownStartTheta.Value;
					}
					delayTimer.Stop();
					delayTimer.Enabled = false;
					delayTimer.Enabled = true;
					delayTimer.Start();
				}
			#endregion

			#region Save
				/// <summary>
				/// KeyPress overload: it only restarts the delay, even while auto draw is off. The
				/// KeyUp overload handles Return.
				/// </summary>
				private void EquationsBoxKeyPressed(object sender, KeyPressEventArgs e)
				{
					delayTimer.Stop();
					delayTimer.Enabled = false;
					delayTimer.Enabled = true;
					delayTimer.Start();
				}

				/// <summary>
				/// Save equation.
				/// </summary>
				private void buttonSave_Click(object sender,EventArgs e){
					// Adds the active tab's equation under the description that was entered, then
					// rewrites the whole favourites file.
					SaveEquationDialog dialog = new SaveEquationDialog();
					if(dialog.ShowDialog() == DialogResult.OK)
					{
						//Save Data to Xml
						if(equationType == EquationType.Normal)
						{
							favEquations.Add(new Equation(equationBoxYofX.Text, dialog.description));
						}
						else if(equationType  == EquationType.Parametric)
						{
							// Parametric entries store y(t) first and x(t) second, the order
							// SetEquation reads them back in.
							favEquations.Add(new Equation(equationBoxYofT.Text, equationBoxXofT.Text, dialog.description));
						}
						else if(equationType == EquationType.Polar)
						{
							favEquations.Add(new Equation(equationBoxRofTheta.Text, dialog.description, (double)numericUpDownInitAngle.Value, (double)numericUpDownStartTheta.Value, (double)numericUpDownEndTheta.Value, (double)numericUpDownDTheta.Value));
						}
						SaveEquationList ();
					}
					
				}
			#endregion

			#region Load
				/// <summary>
				/// Load equation.
				/// </summary>
				private void buttonLoad_Click(object sender,EventArgs e){
					// The load dialog reads the same file the favourites are saved to.
					LoadEquationDialog dialog = new LoadEquationDialog(EquationsConfigDialog.saveFile);
					if(dialog.ShowDialog() == DialogResult.OK && dialog.eq != null){
						this.SetEquation (dialog.eq);
					}
				}

				/// <summary>
				/// Selecting a different tab already triggers a Build through TabChanged. A final
				/// Build runs in every case.
				/// </summary>
				public void SetEquation(Equation eq){
					if(eq.equationType == EquationType.Normal)
					{
						equationBoxYofX.Text = eq.equation1;
						this.tabControlEquations.SelectedTab = this.tabPageNormal;
					}
					else if(eq.equationType  == EquationType.Parametric)
					{
						equationBoxYofT.Text = eq.equation1;
						equationBoxXofT.Text = eq.equation2;
						this.tabControlEquations.SelectedTab = this.tabPageParametric;
					}
					else if(eq.equationType == EquationType.Polar)
					{
						equationBoxRofTheta.Text = eq.equation1;
						// End is set before start, so a new end below the old start only lowers
						// start for a moment, and start then takes its stored value. Stored values
						// outside a control's range make the setter throw.
						numericUpDownDTheta.Value = (decimal)eq.increment;
						numericUpDownEndTheta.Value = (decimal)eq.end;
						numericUpDownStartTheta.Value = (decimal)eq.start;
						numericUpDownInitAngle.Value = (decimal)eq.init;
						this.tabControlEquations.SelectedTab = this.tabPagePolar;
					}
					Build();
				}

			#endregion

			#region Save and Load XML
				/// <summary>
				/// Saves list of equations to disk using Xml Serialization
				/// </summary>
				/// <returns> True if save was successful</returns>
				public static bool SaveEquationList()
				{
					// Any failure returns false instead of throwing, so the constructor's fallback
					// path is not interrupted.
					try
					{

						System.IO.MemoryStream mStream;
						mStream = new System.IO.MemoryStream();
						System.Xml.Serialization.XmlSerializer serializer;
						serializer = new System.Xml.Serialization.XmlSerializer(typeof(EquationList));
						System.Xml.XmlTextWriter xmlWriter;
						// Serializes to memory as UTF-8, decodes the bytes to text, and then
						// writes that text through a StreamWriter, which encodes it as UTF-8
						// again.
						xmlWriter = new System.Xml.XmlTextWriter(mStream, System.Text.Encoding.UTF8);
						serializer.Serialize(xmlWriter, favEquations);
						mStream = (System.IO.MemoryStream)xmlWriter.BaseStream;

						//serialization
						String xmlString;
						xmlString = UTF8ByteArrayToString(mStream.ToArray());

						System.IO.StreamWriter writer;
						// Replaces the existing file completely.
						writer = new System.IO.StreamWriter(saveFile);
						writer.Write(xmlString);
						writer.Close();
						return true;
					}
					catch
					{
						return false;
					}
				}

				/// <summary>
				/// Load list of equations from a Xml file
				/// </summary>
				/// <param name="path">Complete path to filename</param>
				/// <returns>List of equations, or null if loading failed.</returns>
				public static EquationList LoadEquationList(String path)
				{
					// Returns null on any read or parse failure. The constructor then starts with
					// an empty list.
					EquationList favs = null;

					try
					{
						System.IO.StreamReader reader;
						reader = new System.IO.StreamReader(path);
						string xmlString;
						xmlString = reader.ReadToEnd();
						reader.Close();
				
						System.Xml.Serialization.XmlSerializer deserializer;
						deserializer = new System.Xml.Serialization.XmlSerializer(typeof(EquationList));

						System.IO.MemoryStream mStream2;
						mStream2 = new System.IO.MemoryStream(StringToUTF8ByteArray(xmlString));
						System.Xml.XmlTextWriter xmlWriter2 = new System.Xml.XmlTextWriter(mStream2, System.Text.Encoding.ASCII);
						// Deserializes from the file text after re-encoding it as UTF-8.
						favs = (EquationList)deserializer.Deserialize(mStream2);
					}
					catch (Exception)
					{
						favs = null;
					}
					return favs;
				}

				/// <summary>
				/// Converts the UTF8 Byte Array to String
				/// </summary>
				/// <param name="characters">Byte array to convert</param>
				/// <returns>Converted string</returns>
				private static string UTF8ByteArrayToString(Byte[] characters)
				{
					System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
					String constructedString = encoding.GetString(characters);
					return (constructedString);
				}

				/// <summary>
				/// Converts a string to UTF8 Byte Array
				/// </summary>
				/// <param name="pXmlString">String to convert</param>
				/// <returns>UTF8 Encoded Byte array</returns>
				private static Byte[] StringToUTF8ByteArray(String pXmlString)
				{
					System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
					Byte[] byteArray = encoding.GetBytes(pXmlString);
					return byteArray;
				}
			#endregion

			#region Draw
			/// <summary>
			/// Draw button clicked.
			/// </summary>
			private void buttonDraw_Click(object sender,EventArgs e){
				Build();
			}

			/// <summary>
			///Event for when the auto draw checkbox is changed.
			/// </summary>
			private void AutoDrawChanged(object sender,EventArgs e)
			{
				// With auto draw on, the manual button is disabled and a build is scheduled. With
				// it off, equation text only compiles on Draw or Return, while numeric changes
				// still go through the timer.
				if(checkBoxAutoDraw.Checked){
					buttonDraw.Enabled = false;
					delayTimer.Stop();
					delayTimer.Enabled = false;
					delayTimer.Enabled = true;
					delayTimer.Start();
				}
				else{
					buttonDraw.Enabled = true;
				}
			}
			#endregion

			#region Shading events
				private void ShadeChanged(object sender,EventArgs e){
					if (!ignore){
						Build();
					}
				}

				/// <summary>
				/// Mode and style only matter while shading is on, so otherwise they do not trigger
				/// a rebuild.
				/// </summary>
				private void ShadingModeChanged(object sender,EventArgs e){
					if (!ignore && checkBoxShade.Checked){
						Build();
					}
				}

				private void ShadeStyleChanged(object sender,EventArgs e){
					// Solid (index 0) uses only the first colour, so the second colour button is
					// disabled.
					if(comboBoxShadeStyle.SelectedIndex == 0){
						buttonShadingColor2.Enabled = false;
					}
					else{
						buttonShadingColor2.Enabled = true;
					}
					if (!ignore && checkBoxShade.Checked){
						Build();
					}
				}

				private void buttonResetShading_Click(object sender,EventArgs e){
					// Build is suppressed while the values are reset and runs once at the end.
					ignore = true;
					shadeColor1 = Color.Blue;
					shadeColor2 = Color.LimeGreen;
					checkBoxShade.Checked = false;
					comboBoxShadeMode.SelectedIndex = 0;
					comboBoxShadeStyle.SelectedIndex = 0;
					ignore = false;
					Build();
				}

				private void buttonShadingColor1_Click(object sender,EventArgs e){
					ColorDialog cd = new ColorDialog();
					cd.Color = shadeColor1;
					if (cd.ShowDialog() == DialogResult.OK) {
						shadeColor1 = cd.Color;
						Build();
					}
					cd.Dispose();
				}

				private void buttonShadingColor2_Click(object sender,EventArgs e){
					ColorDialog cd = new ColorDialog();
					cd.Color = shadeColor2;
					if (cd.ShowDialog() == DialogResult.OK) {
						shadeColor2 = cd.Color;
						Build();
					}
					cd.Dispose();
				}
			#endregion

			#region Reset Button Clicks
				private void resetButtonIncrement_Click(object sender,EventArgs e){
					// Reset values go through the control's ValueChanged handler, so the rebuild
					// happens after the delay.
					numericUpDownDTheta.Value = (decimal)(1.0/100.0);
				}

				private void resetButtonRotation_Click(object sender,EventArgs e){
					numericUpDownInitAngle.Value = (decimal)(0.0);
				}

				private void resetButtonStartTheta_Click(object sender,EventArgs e){
					numericUpDownStartTheta.Value = (decimal)(0.0);
				}

				private void resetButtonEndTheta_Click(object sender,EventArgs e){
					// 6.293 matches the default end in InitialInitToken.
					numericUpDownEndTheta.Value = (decimal)(6.293);
				}
			#endregion
	#endregion

	}
}
