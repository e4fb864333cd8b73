/*
 * Turns the packets the serving user's stim server sends into events for the joining side. The
 * base class connects and sends the approval request, then hands each received packet to
 * ProccessMessage. ProccessMessage reads the message code first and then only the fields that
 * message carries, and it ignores any code it does not list.
 */
using System;
using Microsoft.DirectX.DirectPlay;

namespace SmartStim.Client.Modules.UserToUserConnections {
	/// <summary>
	/// The joining side of a stim session: reads what the serving user's StimConnectionServer
	/// sends and raises it as events.
	/// </summary>
	public class StimConnection : ClientConnection {
		public delegate void StartStop_Delegate(StimConnection Sender);
		public delegate void Track_Delegate(StimConnection Sender, NetworkPacket Packet);
		public delegate void TrackChange_Delegate(StimConnection Sender, StimConnectionServer.TrackComponent TC, int Channel, object TrackComponentValue);

		public event StartStop_Delegate OnStartEvent;
		public event StartStop_Delegate OnStopEvent;
		public event Track_Delegate OnTrackEvent;
		public event TrackChange_Delegate OnTrackChangeEvent;

		public StimConnection(InternalClients Parent, string ServerIP, int ConnectionID, string Username) : base(Parent, ServerIP, ConnectionID, Username) {
			m_ConnectionType = SharedInternal.ConnectionType.Stim;
		}

		/// <summary>
		/// Runs for every packet the base class receives. The packet is read in order, so each case
		/// must read its fields in the order the server wrote them.
		/// </summary>
		protected override void ProccessMessage(ReceiveMessage Message) {
			switch((StimConnectionServer.Messages)Message.ReceiveData.Read(typeof(StimConnectionServer.Messages))) {
				case StimConnectionServer.Messages.Approved:
					OnApproved();
					break;
				case StimConnectionServer.Messages.Disapproved:
					OnDisapproved();
					break;
				case StimConnectionServer.Messages.Start:
					if(OnStartEvent != null) OnStartEvent(this);
					break;
				case StimConnectionServer.Messages.Stop:
					if(OnStopEvent != null) OnStopEvent(this);
					break;
				case StimConnectionServer.Messages.Track:
					// The packet is passed on with its message code already read, so a handler
					// reads the track fields from where this left off.
					if(OnTrackEvent != null) OnTrackEvent(this, Message.ReceiveData);
					break;
				case StimConnectionServer.Messages.TrackChange:
					StimConnectionServer.TrackComponent TC = (StimConnectionServer.TrackComponent)Message.ReceiveData.Read(typeof(StimConnectionServer.TrackComponent));
					int Channel = (int)Message.ReceiveData.Read(typeof(int));
					// The value's type follows SendTrackChange: patterns, active flags, else a double.
					Type ValueType = typeof(double);
					// The value's type is chosen from the component's enum name: a name ending
					// "_Pattern" is read as double[], one ending "_Active" as bool, and any other
					// as a double. If the server writes another type, this read and every later
					// field come out wrong.
					if(TC.ToString().EndsWith("_Pattern")) ValueType = typeof(double[]);
					if(TC.ToString().EndsWith("_Active")) ValueType = typeof(bool);
					object Val = Message.ReceiveData.Read(ValueType);
					if(OnTrackChangeEvent != null) OnTrackChangeEvent(this, TC, Channel, Val);
					break;
			}
		}
	}
}
