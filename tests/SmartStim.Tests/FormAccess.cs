using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SmartStim.Tests
{
	/// <summary>
	/// Reaches a form's private fields and handlers the way its own events do, and pumps its
	/// message loop. Forms tests share one collection so they never run at once.
	/// </summary>
	public static class FormAccess
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, All).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			foreach (MethodInfo m in o.GetType().GetMethods(All))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(o, args);
			throw new MissingMethodException(name);
		}

		/// <summary>Calls an event handler as its control would.</summary>
		public static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
		}

		/// <summary>Pumps until the condition holds or the time runs out.</summary>
		public static bool PumpUntil(Func<bool> cond, int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end) { if (cond()) return true; Application.DoEvents(); Thread.Sleep(5); }
			return cond();
		}

		/// <summary>
		/// Answers the next modal dialog of type T (and that fits which, if given) when it shows, from
		/// the dialog's own loop.
		/// </summary>
		public static void WhenShown<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
		{
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible && (which == null || which((T)f))) { t.Stop(); t.Dispose(); answer((T)f); return; }
			};
			t.Start();
		}
	}

	[CollectionDefinition("Forms", DisableParallelization = true)]
	public class FormsCollection { }
}
