using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using SmartStim.Display_Controls;
using SmartStim.Forms;
using SmartStim.Signal_Generator;
using Xunit;

namespace SmartStim.Tests
{
	/// <summary>
	/// The signal generator as the main window drives it: its controls set the generator, Start
	/// streams samples into the sound buffer, Stop fades out, and a session exports as WAV.
	/// </summary>
	[Collection("Forms")]
	public class GeneratorTests : IDisposable
	{
		MainForm F = new MainForm();

		public GeneratorTests()
		{
			F.Show();
			FormAccess.Pump(100);
		}

		public void Dispose()
		{
			FormAccess.Call(F, "Exit");
			FormAccess.Pump(50);
		}

		SignalGenerator SigGen { get { return FormAccess.Field<SignalGenerator>(F, "SigGen"); } }

		T Control<T>(string name) where T : Control { return FormAccess.Field<T>(F, name); }

		/// <summary>The sound buffer's 16 bit samples of one channel.</summary>
		internal static short[] Channel(byte[] Data, WaveFormat Format, int Channel)
		{
			Assert.Equal(16, Format.BitsPerSample);
			short[] S = new short[Data.Length / Format.BlockAlign];
			for (int i = 0; i < S.Length; i++) { S[i] = BitConverter.ToInt16(Data, i * Format.BlockAlign + 2 * Channel); }
			return S;
		}

		internal static int RisingZeroCrossings(short[] S, int From, int To)
		{
			int N = 0;
			for (int i = From + 1; i < To; i++) { if (S[i - 1] < 0 && S[i] >= 0) N++; }
			return N;
		}

		static int Peak(short[] S, int From, int To)
		{
			int P = 0;
			for (int i = From; i < To; i++) { P = Math.Max(P, Math.Abs((int)S[i])); }
			return P;
		}

		[Fact]
		public void ManualControlsSetTheGenerator()
		{
			Control<ValidNumericUpDown>("Left_Base_Frequency_UD").Value = 440;
			Control<ValidNumericUpDown>("Right_Volume_UD").Value = 25;
			Control<CheckBox>("Left_PAM_Active_CB").Checked = true;

			Assert.Equal(440, SigGen.GeneratorInfo[0].Base_Pattern.Frequency);
			Assert.Equal(440, SigGen.GeneratorInfo[0].Frequency_Modulation.Max_Depth);
			Assert.Equal(0.25, SigGen.GeneratorInfo[1].Volume, 6);
			Assert.True(SigGen.GeneratorInfo[0].Primary_Amplitude.Active);

			// Typing 0.5 into TOn (at least 0.1) keeps "0" as typed, and leaving the box sets it.
			ValidNumericUpDown TOn = Control<ValidNumericUpDown>("Left_TOn_UD");
			TextBox Box = TOn.Controls.OfType<TextBox>().Single();
			foreach (string Typed in new[] { "0", "0.", "0.5" })
			{
				Box.Text = Typed;
				Assert.Equal(Typed, TOn.Text);
			}
			FormAccess.Call(TOn, "OnLeave", EventArgs.Empty);
			Assert.Equal(0.5, SigGen.GeneratorInfo[0].TState.TOn, 6);
		}

		[Fact]
		public void StartStreamsTheSetSoundAndStopFadesItOut()
		{
			Control<ValidNumericUpDown>("Left_Base_Frequency_UD").Value = 500;
			Control<ValidNumericUpDown>("Right_Base_Frequency_UD").Value = 1000;
			Control<ValidNumericUpDown>("Left_Volume_UD").Value = 40;
			Control<ValidNumericUpDown>("Right_Volume_UD").Value = 80;
			SignalGenerator G = SigGen;
			bool Stopped = false;
			G.SoundStreamStopped += delegate { Stopped = true; };

			FormAccess.Call(F, "StopStartSound");
			Assert.True(G.IsStreaming);
			SecondaryBuffer B = FormAccess.Field<SecondaryBuffer>(G, "ApplicationSoundBuffer");
			int Bytes = FormAccess.Field<BufferDescription>(G, "ApplicationSoundBufferDescription").BufferBytes;
			// The buffer holds 0.2 s, so 500 Hz shows 100 periods and 1000 Hz 200.
			Assert.Equal(0.2, (double)Bytes / B.Format.AverageBytesPerSecond, 6);

			// A change while playing reaches the buffer through the refills behind the play cursor.
			Control<ValidNumericUpDown>("Left_Base_Frequency_UD").Value = 750;
			FormAccess.Pump(500);
			byte[] Data = B.Read(0, Bytes);
			short[] Left = Channel(Data, B.Format, 0), Right = Channel(Data, B.Format, 1);
			Assert.InRange(RisingZeroCrossings(Left, 0, Left.Length), 148, 152);
			Assert.InRange(RisingZeroCrossings(Right, 0, Right.Length), 198, 202);
			Assert.InRange(Peak(Left, 0, Left.Length), 0.39 * 32767, 0.41 * 32767);
			Assert.InRange(Peak(Right, 0, Right.Length), 0.79 * 32767, 0.81 * 32767);

			FormAccess.Call(F, "StopStartSound");
			FormAccess.Click(F, "I_CM_Start_Click");     // the tray's Start/Stop again, during the fade
			Assert.True(FormAccess.PumpUntil(() => Stopped, 2000));
			Assert.False(G.IsStreaming);
			int Position = B.PlayPosition;
			FormAccess.Pump(50);
			Assert.Equal(Position, B.PlayPosition);

			// The last 50 ms written before the buffer stopped are silent, and the volumes are back
			// for the next start.
			int Last = (int)FormAccess.Field<uint>(G, "m_LastOffsetCalculated") / B.Format.BlockAlign;
			Data = B.Read(0, Bytes);
			Left = Channel(Data, B.Format, 0);
			Right = Channel(Data, B.Format, 1);
			int Frames = Left.Length, Span = B.Format.SamplesPerSecond / 20;
			for (int i = Last - Span; i < Last; i++)
			{
				Assert.Equal(0, Left[(i + Frames) % Frames]);
				Assert.Equal(0, Right[(i + Frames) % Frames]);
			}
			Assert.Equal(0.4, G.GeneratorInfo[0].Volume, 6);
			Assert.Equal(0.8, G.GeneratorInfo[1].Volume, 6);
		}

		[Fact]
		public void TensLikeKnobsSetTheGenerator()
		{
			KnobControl Frequency = Control<KnobControl>("LF_knobControl");
			KnobControl Speed = Control<KnobControl>("LS_knobControl");
			Assert.False(Frequency.Enabled);

			Control<CheckBox>("TenslikecheckBox").Checked = true;
			Assert.True(Frequency.Enabled);

			// Frequency knob: (Value + 2000) / 10 Hz.
			Frequency.Value = 6000;
			Assert.Equal(800, SigGen.GeneratorInfo[0].Base_Pattern.Frequency);
			FormAccess.Call(Frequency, "OnKeyDown", new KeyEventArgs(Keys.End));
			Assert.Equal(8000, Frequency.Value);
			Assert.Equal(1000, SigGen.GeneratorInfo[0].Base_Pattern.Frequency);
			FormAccess.Call(Frequency, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
			Assert.Equal(980, SigGen.GeneratorInfo[0].Base_Pattern.Frequency);

			// Speed knob: Value / 10 Hz of frequency modulation, on while not 0.
			Speed.Value = 5;
			Assert.True(SigGen.GeneratorInfo[0].Frequency_Modulation_Active);
			Assert.Equal(0.5, SigGen.GeneratorInfo[0].Frequency_Modulation.Frequency, 6);
			Speed.Value = 0;
			Assert.False(SigGen.GeneratorInfo[0].Frequency_Modulation_Active);
		}

		[Fact]
		public void TensPulseCyclesOffAttackOnAndFallOff()
		{
			// 1000 samples per second: TOff 30, attack 20 of the 50 on samples, 10 to fall off.
			TStatus T = new TStatus(1000, 0.01);
			T.TAtt = 0.02;
			T.TOn = 0.05;
			T.TOff = 0.03;
			double[] Factor = new double[400];
			for (int i = 0; i < Factor.Length; i++) { Factor[i] = T.CalcTFactor(); }

			// Each off stretch starts where the factor drops to 0; they repeat every cycle
			// (the first one starts the cycle from the middle).
			int[] Starts = new int[4];
			int Found = 0;
			for (int i = 1; i < Factor.Length && Found < 4; i++) { if (Factor[i] == 0 && Factor[i - 1] > 0) Starts[Found++] = i; }
			Assert.Equal(4, Found);
			Assert.InRange(Starts[2] - Starts[1], 90, 95);
			Assert.Equal(Starts[2] - Starts[1], Starts[3] - Starts[2]);

			// Each phase may take a sample or two more than its time while it switches.
			int At = Starts[1];
			int Off = 0;
			while (Factor[At] == 0) { Off++; At++; }
			Assert.InRange(Off, 30, 34);
			int Attack = 0;
			while (Factor[At] < 1) { Assert.True(Factor[At] > Factor[At - 1]); Attack++; At++; }
			Assert.InRange(Attack, 18, 21);
			int On = 0;
			while (Factor[At] == 1) { On++; At++; }
			Assert.InRange(On + Attack, 50, 54);
			int Fall = 0;
			while (Factor[At] > 0) { Assert.True(Factor[At] < Factor[At - 1]); Fall++; At++; }
			Assert.InRange(Fall, 8, 11);

			// Without an off time there is no pulsing.
			T.TOff = 0;
			for (int i = 0; i < 200; i++) { T.CalcTFactor(); }
			Assert.Equal(1, T.CalcTFactor());

			// An attack of no time goes straight to full.
			T.TAtt = 0;
			T.TOff = 0.03;
			for (int i = 0; i < 200; i++) { Assert.False(double.IsNaN(T.CalcTFactor())); }
		}

		[Fact]
		public void FrequencyChangeStopsAtTheEndsOfTheRange()
		{
			SoundPattern P = new SoundPattern(360, 0, 1000, 0);
			P.Active = true;
			P.Frequency = 1;
			P.Frequency_Change = -100;
			for (int i = 0; i < 20; i++) { P.HandleChanges(1000, 0); }
			Assert.Equal(0, P.Frequency);
			Assert.Equal(0, P.Frequency_Change);
		}

		[Fact]
		public void FaderReachesItsTargetInChangeTime()
		{
			Fader V = new Fader(0, 1000, 0.1);
			V.Value = 1;
			Assert.Equal(1, V.Fade_To_Value);
			Assert.Equal(0, V.Value);
			for (int i = 0; i < 50; i++) { V.FadeStep(); }
			Assert.Equal(0.5, V.Value, 6);
			for (int i = 0; i < 49; i++) { V.FadeStep(); }
			Assert.True(V.Value < 1);
			V.FadeStep();
			Assert.Equal(1, V.Value, 9);
			V.FadeStep();
			Assert.Equal(1, V.Value);

			V.ForceValue(0.2);
			Assert.Equal(0.2, V.Value);
			V.FadeStep();
			Assert.Equal(0.2, V.Value);
		}
	}
}
