/*
 * Connects the main form's stimulation controls to the signal generator and switches the whole
 * form between its operating modes. Each numeric handler casts its sender to ValidNumericUpDown
 * and converts the decimal Value to double. It stores that value in SigGen.GeneratorInfo, at index
 * 0 for the left track or 1 for the right, and then sends the same number to
 * UpdateStimConnectionServer with a TrackComponent tag and that index. Reset buttons do the same
 * with 0.0. The playlist menu handlers share m_ClickedPatternDisplay, which a click on a pattern
 * display must set before any menu item acts on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


using SmartStim.Client;
using static SmartStim.Client.Modules.UserManagerModule;
using SmartStim.Client.Modules.UserToUserConnections;
using static SmartStim.Client.Modules.UserToUserConnections.SharedInternal;
using SmartStim.Forms;
using SmartStim.Signal_Generator;
using SmartStim.Display_Controls;

using ICSharpCode.SharpZipLib.Zip;

namespace SmartStim.Forms
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		// ignore ugly event handling:
		#region UserControl

		#region Left Track

		//***************************/
		// UserControl of Left Track
		//***************************/

		#region Left Track Tens Handlers

		/// <summary>
		/// TAtt has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_TAtt_UD_ValueChanged(object sender, EventArgs e) 
		{
			// The new TAtt goes into the left generator's TState before anything else happens. The
			// decimal Value is converted to double, so 1.5m becomes 1.5; the cast throws
			// InvalidCastException if this handler is wired to a control of another type.
			SigGen.GeneratorInfo[0].TState.TAtt = (double)((ValidNumericUpDown)sender).Value;
			// TAtt becomes the lower bound of the left TOn control. Raising TAtt to 2, for
			// example, makes 2 the smallest value that control allows.
			Left_TOn_UD.Minimum=((ValidNumericUpDown)sender).Value;
			// The trailing 0 is the track index and must match GeneratorInfo[0] above. The
			// TrackComponent tag tells the receiver which field the number belongs to.
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.TAtt,0);
		}

		#endregion

		#region Left Track Basic Modulation
		
		/// <summary>
		/// BFM_MF has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_BFM_MF_UD_ValueChanged(object sender, EventArgs e) {
			// Base frequency modulation rate for track 0. Like every handler in this region, it
			// writes to the generator first and then sends the same value with the matching tag.
			SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency,0);
		}
		

		/// <summary>
		/// BFM_MF_Change has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_BFM_MF_Change_UD_ValueChanged(object sender, EventArgs e) {
			// The Change value is stored apart from Frequency, so adjusting it or resetting it
			// leaves the base rate as it was set.
			SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency_Change,0);
		}

		
		/// <summary>
		/// BFM_MF_Change was reset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_BFM_MF_Change_Reset_BTN_Click(object sender, EventArgs e) {
			// The reset writes 0.0 straight into the generator and does not go through the Change
			// control. The control's displayed value is therefore not touched here, and its
			// ValueChanged handler does not run.
			SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency_Change = 0.0;
			// The same 0.0 is sent, so the remote side receives the value the generator now holds.
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency_Change,0);
		}
		
		#endregion
		
		
		#region Left Track Intermediate Modulation

		/// <summary>
		/// BFM_MD has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_BFM_MD_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Depth of the base frequency modulation. It lives in the same Frequency_Modulation
			// block as the rate but has its own TrackComponent tag.
			SigGen.GeneratorInfo[0].Frequency_Modulation.Depth = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth,0);
		}
		

		/// <summary>
		/// BFM_MD_Change has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_BFM_MD_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Depth_Change is stored separately from Depth, so Depth keeps its value when this
			// field is changed or reset.
			SigGen.GeneratorInfo[0].Frequency_Modulation.Depth_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth_Change,0);}

		
		/// <summary>
		/// BFM_MD_Change was reset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_BFM_MD_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			// As with the rate reset, only the generator field and the server are set to 0.0; the
			// Depth_Change control is not touched.
			SigGen.GeneratorInfo[0].Frequency_Modulation.Depth_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth_Change,0);
		}

		#endregion

		#region Left Track Primary Modulation


		/// <summary>
		/// PAM_MF has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_PAM_MF_UD_ValueChanged(object sender, EventArgs e) 
		{			
			// Primary amplitude modulation uses the same Frequency, Depth and Change layout as
			// frequency modulation. It works on the Primary_Amplitude block with its own
			// PrimaryAmplitudeModulation tags.
			SigGen.GeneratorInfo[0].Primary_Amplitude.Frequency = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency,0);
		}
		

		/// <summary>
		/// PAM_MF_Change has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_PAM_MF_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			// The rate change for primary amplitude goes into Frequency_Change, leaving Frequency
			// as set.
			SigGen.GeneratorInfo[0].Primary_Amplitude.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency_Change,0);
		}
		

		/// <summary>
		/// PAM_MF_Change was reset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_PAM_MF_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			// Zeroes only the rate change of primary amplitude modulation; Frequency and Depth are
			// unaffected.
			SigGen.GeneratorInfo[0].Primary_Amplitude.Frequency_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency_Change,0);
		}
		

		/// <summary>
		/// PAM_MD has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_PAM_MD_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Depth of the primary amplitude modulation on track 0.
			SigGen.GeneratorInfo[0].Primary_Amplitude.Depth = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth,0);
		}


		/// <summary>
		/// PAM_MD_Change has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_PAM_MD_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Depth_Change is kept apart from Depth, so resetting it leaves Depth intact.
			SigGen.GeneratorInfo[0].Primary_Amplitude.Depth_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth_Change,0);
		}

		
		/// <summary>
		/// PAM_MD_Change was reset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_PAM_MD_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			// The reset value 0.0 is written locally and then sent with the same tag used by the
			// Depth_Change control.
			SigGen.GeneratorInfo[0].Primary_Amplitude.Depth_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth_Change,0);
		}

		#endregion

		#region Left Track Secondary Modulation

		/// <summary>
		/// SAM_MF has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_SAM_MF_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Secondary amplitude modulation repeats the primary pattern on the
			// Secondary_Amplitude block with the SecondaryAmplitudeModulation tags.
			SigGen.GeneratorInfo[0].Secondary_Amplitude.Frequency = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency,0);
		}
		

		/// <summary>
		/// SAM_MF_Change has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_SAM_MF_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			// The secondary rate change is stored separately from Frequency.
			SigGen.GeneratorInfo[0].Secondary_Amplitude.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency_Change,0);
		}
		

		/// <summary>
		/// SAM_MF_Change was reset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_SAM_MF_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			// Zeroes the secondary rate change both in the generator and on the server.
			SigGen.GeneratorInfo[0].Secondary_Amplitude.Frequency_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency_Change,0);
		}
		

		/// <summary>
		/// SAM_MD has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_SAM_MD_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Depth of the secondary amplitude modulation on track 0.
			SigGen.GeneratorInfo[0].Secondary_Amplitude.Depth = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth,0);
		}
		

		/// <summary>
		/// SAM_MD_Change has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_SAM_MD_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			// Secondary Depth_Change is stored apart from Depth.
			SigGen.GeneratorInfo[0].Secondary_Amplitude.Depth_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth_Change,0);
		}

		
		/// <summary>
		/// SAM_MD_Change was reset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Left_SAM_MD_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			// Zeroes the secondary depth change locally and then remotely, without touching the
			// Change control.
			SigGen.GeneratorInfo[0].Secondary_Amplitude.Depth_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth_Change,0);
		}

		#endregion

		#endregion

		#region Right Track

		//****************************/
		// UserControl of Right Track
		//****************************/

		#region Right Track Tens Handlers

		private void Right_TOff_UD_ValueChanged(object sender, EventArgs e) 
		{
			// The right-track handlers mirror the left ones, using generator index 1 and track
			// index 1 for UpdateStimConnectionServer. If these two indexes did not match, one
			// track would change locally while the other changed remotely.
			SigGen.GeneratorInfo[1].TState.TOff = (double)((ValidNumericUpDown)sender).Value;
			// TOff for track 1 is sent under the TOff tag with index 1.
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.TOff,1);
		}


		/// <summary>
		/// Same steps as the left TAtt handler, applied to track 1.
		/// </summary>
		private void Right_TAtt_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].TState.TAtt = (double)((ValidNumericUpDown)sender).Value;
			// Sets the lower bound of the right TOn control, not the left one, so each track keeps
			// its own TAtt and TOn relationship.
			Right_TOn_UD.Minimum=((ValidNumericUpDown)sender).Value; 
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.TAtt,1);
		}
		#endregion

		#region Right Track Basic Modulation

		/// <summary>
		/// Base frequency modulation rate for track 1. It writes GeneratorInfo[1] and then sends
		/// the value with index 1.
		/// </summary>
		private void Right_BFM_MF_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency,1);
		}


		/// <summary>
		/// The track 1 rate change is stored apart from its Frequency.
		/// </summary>
		private void Right_BFM_MF_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency_Change,1);
		}


		/// <summary>
		/// Zeroes the track 1 rate change in the generator and on the server; the control itself is
		/// not updated.
		/// </summary>
		private void Right_BFM_MF_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Frequency_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationFrequency_Change,1);
		}
		#endregion

		#region Right Intermediate Modulation

		/// <summary>
		/// Base frequency modulation depth for track 1.
		/// </summary>
		private void Right_BFM_MD_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Depth = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth,1);
		}


		/// <summary>
		/// The track 1 depth change is kept separate from Depth.
		/// </summary>
		private void Right_BFM_MD_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Depth_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth_Change,1);
		}


		/// <summary>
		/// Zeroes the track 1 depth change locally and remotely.
		/// </summary>
		private void Right_BFM_MD_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Frequency_Modulation.Depth_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.BaseFrequencyModulation_ModulationDepth_Change,1);
		}

		#endregion

		#region Right Track Primary Modulation

		/// <summary>
		/// Primary amplitude modulation rate for track 1.
		/// </summary>
		private void Right_PAM_MF_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Primary_Amplitude.Frequency = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency,1);
		}

		/// <summary>
		/// The primary rate change for track 1 is stored apart from Frequency.
		/// </summary>
		private void Right_PAM_MF_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Primary_Amplitude.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency_Change,1);
		}
		

		/// <summary>
		/// Zeroes the track 1 primary rate change.
		/// </summary>
		private void Right_PAM_MF_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Primary_Amplitude.Frequency_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency_Change,1);
		}


		/// <summary>
		/// Primary amplitude modulation depth for track 1.
		/// </summary>
		private void Right_PAM_MD_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Primary_Amplitude.Depth = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth,1);
		}


		/// <summary>
		/// The primary depth change for track 1 is stored apart from Depth.
		/// </summary>
		private void Right_PAM_MD_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Primary_Amplitude.Depth_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth_Change,1);
		}


		/// <summary>
		/// Zeroes the track 1 primary depth change in both places.
		/// </summary>
		private void Right_PAM_MD_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Primary_Amplitude.Depth_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.PrimaryAmplitudeModulation_ModulationDepth_Change,1);
		}

		#endregion

		#region Right Track Secondary Modulation

		/// <summary>
		/// Secondary amplitude modulation rate for track 1.
		/// </summary>
		private void Right_SAM_MF_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Frequency = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency,1);
		}


		/// <summary>
		/// The secondary rate change for track 1 is stored apart from Frequency.
		/// </summary>
		private void Right_SAM_MF_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Frequency_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency_Change,1);
		}


		/// <summary>
		/// Zeroes the track 1 secondary rate change.
		/// </summary>
		private void Right_SAM_MF_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Frequency_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency_Change,1);
		}


		/// <summary>
		/// Secondary amplitude modulation depth for track 1.
		/// </summary>
		private void Right_SAM_MD_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Depth = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth,1);
		}


		/// <summary>
		/// The secondary depth change for track 1 is stored apart from Depth.
		/// </summary>
		private void Right_SAM_MD_Change_UD_ValueChanged(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Depth_Change = (double)((ValidNumericUpDown)sender).Value;
			UpdateStimConnectionServer((double)((ValidNumericUpDown)sender).Value,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth_Change,1);
		}


		/// <summary>
		/// Zeroes the track 1 secondary depth change locally and then on the server.
		/// </summary>
		private void Right_SAM_MD_Change_Reset_BTN_Click(object sender, EventArgs e) 
		{
			SigGen.GeneratorInfo[1].Secondary_Amplitude.Depth_Change = 0.0;
			UpdateStimConnectionServer(0.0,StimConnectionServer.TrackComponent.SecondaryAmplitudeModulation_ModulationDepth_Change,1);
		}

		#endregion

		#endregion

		#region Playlist

		/// <summary>
		/// Keep track of the sound pattern 
		/// display that the user clicked on, so that
		/// we can modify it in the ContextMenu handler
		/// functions.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Pattern_Display_Click(object sender, System.EventArgs e) 
		{
			// The cast assumes only SoundPatternDisplay controls are wired to this handler. The
			// stored display stays the target of every pattern menu item below until another
			// display is clicked.
			m_ClickedPatternDisplay = (SmartStim.Display_Controls.SoundPatternDisplay)sender;
		}

		/// <summary>
		/// Set the selected playlist member to be 
		/// sine wave
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetSinemenuItem_Click(object sender, System.EventArgs e) 
		{
			// Acts on whichever display Pattern_Display_Click recorded last, so a click on a
			// display must come before any menu item.
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSine();
			// The display is redrawn after its pattern changes so that it shows the new shape.
			m_ClickedPatternDisplay.Redraw();
		}

		/// <summary>
		/// Set the selected playlist member to be 
		/// square wave
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetSquaremenuItem_Click(object sender, System.EventArgs e) 
		{
			// Same two steps as the sine item: change the pattern, then redraw.
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSquare();
			m_ClickedPatternDisplay.Redraw();
		}

		/// <summary>
		/// Set the selected playlist member to be 
		/// True BiPolar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetBiPolarmenuItem_Click(object sender, System.EventArgs e) 
		{
			// Switches the clicked display's pattern to bipolar and redraws it.
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsBiPolar();
			m_ClickedPatternDisplay.Redraw();
		}

		/// <summary>
		/// Set the selected playlist member to be 
		/// UniPolar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetUniPolarmenuItem_Click(object sender, System.EventArgs e) 
		{
			// Switches the clicked display's pattern to unipolar and redraws it.
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsUniPolar();
			m_ClickedPatternDisplay.Redraw();
		}

		/// <summary>
		/// The SineSquare items differ only in the fraction they pass: S10 passes 0.1, S20 passes
		/// 0.2, and so on up to S90 with 0.9. Each is followed by a redraw.
		/// </summary>
		private void SetS10menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.1);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS20menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.2);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS30menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.3);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS40menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.4);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS50menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.5);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS60menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.6);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS70menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.7);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS80menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.8);
			m_ClickedPatternDisplay.Redraw();
		}
		private void SetS90menuItem_Click(object sender, System.EventArgs e) 
		{
			m_ClickedPatternDisplay.DisplayedSoundPattern.SetAsSineSquare(0.9);
			m_ClickedPatternDisplay.Redraw();
		}

		/// <summary>
		/// TrackTime has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TrackTimeUD_ValueChanged(object sender, System.EventArgs e) 
		{
			// Only the generator's TrackTime changes here. Unlike the track handlers, nothing is
			// sent through UpdateStimConnectionServer.
			SigGen.TrackTime = (double)((ValidNumericUpDown)sender).Value;
		}

		#endregion

		#endregion

		#region AutoStim

		#region Properties
		/// <summary>Set the application mode</summary>
		public ApplicationModes CurrentApplicationMode
		{
			get
			{
				// Returns the stored mode. SetApplicationMode updates it only after a switch case
				// completes.
				return m_CurrentApplicationMode;
			}
			set
			{
				// Assigning a mode runs the whole mode change and can throw. For example, setting
				// Tens while client.IsConnected is true throws.
				SetApplicationMode(value);
			}
		}
		#endregion

		#region Methods

		#region Mode
		/// <summary>Set the application mode by enumeration</summary>
		private void SetApplicationMode(ApplicationModes AppMode)
		{
			// c and d colour the panel gradients and the knobs, and e colours the list
			// backgrounds. Every case that does not throw assigns all three, which the compiler
			// requires before they are read below.
			System.Drawing.Color c, d, e;
			// EnableServerMenu starts as false; only StandAlone and Serving set it to true.
			bool EnableServerMenu = false;
			// Only the Tens case sets EnableWaveForm to true, so the waveform knobs are enabled in
			// that mode alone.
			bool EnableWaveForm = false;
			// The mode is stored once its case has run, so a case that throws leaves the old mode.
			switch (AppMode)
			{
				case ApplicationModes.Tens:
					// The tab is selected before the connection check, so a refused switch to Tens
					// still leaves the auto control tab showing.
					MainTabControl.SelectedIndex = MainTabControl.TabPages.IndexOf(AutoControlTab);
					if (client.IsConnected)
					{
						// Tens is refused while connected; when this throws, menus, colours and
						// panels are left as they were.
						throw new Exception("Cannot be in Tens mode while connected to the network.");
					}
					c = Color.DodgerBlue;
					d = Color.SkyBlue;
					e = Color.LightBlue;
					EnableServerMenu = false;
					// Tens and StandAlone both start a fresh session with the parameterless
					// NewSession.
					this.NewSession();
					EnableWaveForm=true;
					break;
				case ApplicationModes.StandAlone:
					MainTabControl.SelectedIndex = MainTabControl.TabPages.IndexOf(AutoControlTab);
					if (client.IsConnected)
					{
						// StandAlone keeps an existing connection but refutes Stim connections on
						// the internal server.
						client.UserToUserConnection.m_InternalServer.RefuteConnectionType(ConnectionType.Stim);
					}
					MainTabControl.TabPages.Remove(this.RemoteControltabPage);
					c = Color.DodgerBlue;
					d = Color.SkyBlue;
					e = Color.LightBlue;
					EnableServerMenu = true;
					this.NewSession();
					// In StandAlone the user status becomes Chatting and the button reads "Serv".
					client.UserManager.SetUserStatus(UserStatus.Chatting);
					this.SetServStopServBTNSText("Serv");
					break;
				case ApplicationModes.User:
					// User mode does not select the auto tab; it shows the remote control tab
					// instead.
					if (client.IsConnected)
					{
						client.UserToUserConnection.m_InternalServer.RefuteConnectionType(ConnectionType.Stim);
					}
					// The tab is added before it is selected, so the selection lands on it.
					MainTabControl.TabPages.Add(this.RemoteControltabPage);
					MainTabControl.SelectedIndex = MainTabControl.TabPages.IndexOf(RemoteControltabPage);
					c = Color.DarkOrchid;
					d = Color.Fuchsia;
					e = Color.Thistle;
					EnableServerMenu = false;
					// Starts a session with a description and a new Track(2), rather than the
					// parameterless NewSession used by Tens and StandAlone.
					this.NewSession("Remote controlled session.",new Track(2));
					client.UserManager.SetUserStatus(UserStatus.StimUser);
					this.SetServStopServBTNSText("Stop Remote Control");
					// This case disables the playlist checkbox; no other case in this method sets
					// it.
					this.PlaylistEnablecheckBox.Enabled=false;
					break;

				case ApplicationModes.Serving:
					// Serving needs a live connection. When connected it approves Stim
					// connections; otherwise it throws after the auto tab has already been
					// selected.
					MainTabControl.SelectedIndex = MainTabControl.TabPages.IndexOf(AutoControlTab);
					if (client.IsConnected)
					{
						client.UserToUserConnection.m_InternalServer.ApproveConnectionType(ConnectionType.Stim);
					}
					else
					{
						throw new Exception("Unable to go to serving mode.");
					}
					// Serving does not call NewSession, so the current session carries over into
					// this mode.
					this.SetServStopServBTNSText("Stop Serving");
					MainTabControl.TabPages.Remove(this.RemoteControltabPage);
					c = Color.ForestGreen;
					d = Color.MediumSpringGreen;
					e = Color.Honeydew;
					EnableServerMenu = true;
					client.UserManager.SetUserStatus(UserStatus.StimServ);
					break;
				default:
					// Any value outside the four handled modes throws. This also lets the compiler
					// treat c, d and e as assigned after the switch.
					throw new Exception("Invalid ApplicationMode.");
			}
			// Set the applicationmode
			m_CurrentApplicationMode = AppMode;

			// The File, Options and Network menus follow EnableServerMenu. They are enabled in
			// StandAlone and Serving and disabled in Tens and User.
			Menu_File.Enabled=EnableServerMenu;
			Menu_Options.Enabled=EnableServerMenu;
			Menu_Network.Enabled=EnableServerMenu;
			// e tints both list boxes, for example Honeydew in Serving and Thistle in User.
			this.PlayListBox.BackColor=e;
			this.SessionFileListBox.BackColor=e;
			// Panels 0 to 17 all take c as their first colour and d as their second. User mode,
			// for example, gives DarkOrchid to Fuchsia.
			this.roundedPanel0.PanelColor1=c;
			this.roundedPanel0.PanelColor2=d;
			this.roundedPanel1.PanelColor1=c;
			this.roundedPanel1.PanelColor2=d;
			this.roundedPanel2.PanelColor1=c;
			this.roundedPanel2.PanelColor2=d;
			this.roundedPanel3.PanelColor1=c;
			this.roundedPanel3.PanelColor2=d;
			this.roundedPanel4.PanelColor1=c;
			this.roundedPanel4.PanelColor2=d;
			this.roundedPanel5.PanelColor1=c;
			this.roundedPanel5.PanelColor2=d;
			this.roundedPanel6.PanelColor1=c;
			this.roundedPanel6.PanelColor2=d;
			this.roundedPanel7.PanelColor1=c;
			this.roundedPanel7.PanelColor2=d;
			this.roundedPanel8.PanelColor1=c;
			this.roundedPanel8.PanelColor2=d;
			this.roundedPanel9.PanelColor1=c;
			this.roundedPanel9.PanelColor2=d;
			this.roundedPanel10.PanelColor1=c;
			this.roundedPanel10.PanelColor2=d;
			this.roundedPanel11.PanelColor1=c;
			this.roundedPanel11.PanelColor2=d;
			this.roundedPanel12.PanelColor1=c;
			this.roundedPanel12.PanelColor2=d;
			this.roundedPanel13.PanelColor1=c;
			this.roundedPanel13.PanelColor2=d;
			this.roundedPanel14.PanelColor1=c;
			this.roundedPanel14.PanelColor2=d;
			this.roundedPanel15.PanelColor1=c;
			this.roundedPanel15.PanelColor2=d;
			this.roundedPanel16.PanelColor1=c;
			this.roundedPanel16.PanelColor2=d;
			this.roundedPanel17.PanelColor1=c;
			this.roundedPanel17.PanelColor2=d;
			// Enabling differs from colouring. Panels 0 to 13 and 16 follow EnableServerMenu,
			// panels 14 and 15 are not changed here and keep their state, and panel 17 takes the
			// opposite value.
			this.roundedPanel0.Enabled=EnableServerMenu;
			this.roundedPanel1.Enabled=EnableServerMenu;
			this.roundedPanel2.Enabled=EnableServerMenu;
			this.roundedPanel3.Enabled=EnableServerMenu;
			this.roundedPanel4.Enabled=EnableServerMenu;
			this.roundedPanel5.Enabled=EnableServerMenu;
			this.roundedPanel6.Enabled=EnableServerMenu;
			this.roundedPanel7.Enabled=EnableServerMenu;
			this.roundedPanel8.Enabled=EnableServerMenu;
			this.roundedPanel9.Enabled=EnableServerMenu;
			this.roundedPanel10.Enabled=EnableServerMenu;
			this.roundedPanel11.Enabled=EnableServerMenu;
			this.roundedPanel12.Enabled=EnableServerMenu;
			this.roundedPanel13.Enabled=EnableServerMenu;
			this.roundedPanel16.Enabled=EnableServerMenu;
			// Panel 17 is enabled exactly when the server menus are disabled, which happens in
			// Tens and User.
			this.roundedPanel17.Enabled=!EnableServerMenu;
			// The six waveform knobs follow EnableWaveForm, so in StandAlone, User and Serving
			// they are disabled but still recoloured below.
			this.LF_knobControl.Enabled = EnableWaveForm;
			this.RF_knobControl.Enabled = EnableWaveForm;
			this.LS_knobControl.Enabled = EnableWaveForm;
			this.RS_knobControl.Enabled = EnableWaveForm;
			this.LWL_knobControl.Enabled = EnableWaveForm;
			this.RWL_knobControl.Enabled = EnableWaveForm;
			// RC_MAXVOL_KC takes the mode colour, but its Enabled state is not changed in this
			// method.
			this.RC_MAXVOL_KC.Color1 = c;
			this.LF_knobControl.Color1 = c;
			this.RF_knobControl.Color1 = c;
			this.LS_knobControl.Color1 = c;
			this.RS_knobControl.Color1 = c;
			this.LWL_knobControl.Color1 = c;
			this.RWL_knobControl.Color1 = c;
		}
		#endregion
		#endregion

		#region Properties
		/// <summary>Return the username of the user.</summary>
		public string Username
		{
			get
			{
				// Read-only: the property has no setter and only exposes the m_Username field.
				return m_Username;
			}
		}
		#endregion

		#endregion
	}
}
