/*
 * Handles Stim-type peers on the internal DirectPlay server. InternalServer passes a message here
 * after reading its module type and connection type; ProccessMessage then reads a Messages code
 * and handles only Approve. Any other code throws back to InternalServer, which destroys the
 * sender. Approval compares the sent password with the current server password and marks the
 * sender's ServerConnection as an approved Stim connection. The send methods build packets that
 * start with a Messages code and target either one player ID or, through SendToAllByType, every
 * connection whose type is Stim.
 */
using SmartStim.Client.Common;
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectPlay;
using Microsoft.DirectX.DirectSound;

namespace SmartStim.Client.Modules.UserToUserConnections {
	/// <summary>
	/// Summary description for StimConnectionServer.
	/// </summary>
	public class StimConnectionServer {
		/// <summary>
		/// The same DirectPlay server that InternalServer hosts; this object is created together
		/// with it in StartInternalServer.
		/// </summary>
		private Microsoft.DirectX.DirectPlay.Server m_InternalServer;
		private InternalServer m_Parent;

		/// <summary>
		/// Written as the first value of every packet built here, so the order of the members fixes
		/// the values the receiver decodes.
		/// </summary>
		public enum Messages {
			Approve,
			Approved,
			Disapproved,
			Track,
			Script,
			Start,
			Stop,
			TrackChange
		}

		/// <summary>
		/// Sent in TrackChange packets to name the field being changed; the order of the members
		/// fixes the value sent.
		/// </summary>
		public enum TrackComponent {
			BaseFrequency,
			BaseFrequency_Pattern,
			BaseFrequency_Change,
			TOn,
			TOff,
			TAtt,
			Volume,
			Volume_Change,
			BaseFrequencyModulation_Active,
			BaseFrequencyModulation_ModulationDepth,
			BaseFrequencyModulation_ModulationDepth_Change,
			BaseFrequencyModulation_ModulationFrequency,
			BaseFrequencyModulation_ModulationFrequency_Change,
			BaseFrequencyModulation_Pattern,
			PrimaryAmplitudeModulation_Active,
			PrimaryAmplitudeModulation_ModulationDepth,
			PrimaryAmplitudeModulation_ModulationDepth_Change,
			PrimaryAmplitudeModulation_ModulationFrequency,
			PrimaryAmplitudeModulation_ModulationFrequency_Change,
			PrimaryAmplitudeModulation_Pattern,
			SecondaryAmplitudeModulation_Active,
			SecondaryAmplitudeModulation_ModulationDepth,
			SecondaryAmplitudeModulation_ModulationDepth_Change,
			SecondaryAmplitudeModulation_ModulationFrequency,
			SecondaryAmplitudeModulation_ModulationFrequency_Change,
			SecondaryAmplitudeModulation_Pattern,
		}
	
		/// <summary>
		/// Generates a default Packet
		/// </summary>
		/// <returns></returns>
		public NetworkPacket GeneratePacket(Messages Message) {
			// Unlike the module's other packet builders, this one writes no module-type header,
			// only the Messages code.
			NetworkPacket np = new NetworkPacket();
			np.Write(Message);
			return np;
		}

		public StimConnectionServer(InternalServer Parent, Microsoft.DirectX.DirectPlay.Server InternalSrv) {
			m_Parent = Parent;
			m_InternalServer = InternalSrv;
		}

		public void ProccessMessage(ReceiveMessage Message) {
			// The reader is already past the module type and connection type that InternalServer
			// consumed.
			Messages Msg = (Messages)Message.ReceiveData.Read(typeof(Messages));

			switch (Msg) {
				case Messages.Approve:
					HandleApprove(Message);
					break;
				default:
					// The exception reaches ProccessUserToUserMessage, which destroys the sender
					// with the error text.
					throw new Exception("Unknown message type");
			}
		}

		/// <summary>
		/// The reason is sent first and the player is destroyed afterwards.
		/// </summary>
		private void SendDisapprove(int PlayerID, string message){
			NetworkPacket np = GeneratePacket(Messages.Disapproved);
			np.Write(message);
			m_InternalServer.SendTo(PlayerID, np, 0, 0);
			m_InternalServer.DestroyClient(PlayerID, null);
		}
		
		private void SendApproved(int PlayerID){
			NetworkPacket np = GeneratePacket(Messages.Approved);
			m_InternalServer.SendTo(PlayerID, np, 0, 0);
		}

		/// <summary>
		/// PlayerID is ignored when SendToAll is true; HandleApprove is where a connection's type
		/// becomes Stim, so a broadcast reaches peers that passed approval.
		/// </summary>
		public void SendStart(int PlayerID, bool SendToAll) {
			NetworkPacket np = GeneratePacket(Messages.Start);
			if(SendToAll) {
				m_Parent.SendToAllByType(SharedInternal.ConnectionType.Stim, np);
			} else {
				m_InternalServer.SendTo(PlayerID, np, 0, 0);
			}
		}

		public void SendStop(int PlayerID, bool SendToAll) {
			NetworkPacket np = GeneratePacket(Messages.Stop);
			if(SendToAll) {
				m_Parent.SendToAllByType(SharedInternal.ConnectionType.Stim, np);
			} else {
				m_InternalServer.SendTo(PlayerID, np, 0, 0);
			}
		}
		
		public void SendTrack(int PlayerID, Signal_Generator.Track Trk, bool SendToAll) {
			NetworkPacket np = GeneratePacket(Messages.Track);
			// ToPacket appends the track after the Messages code and returns the packet that is
			// sent.
			np = Trk.ToPacket(np);
			if(SendToAll) {
				m_Parent.SendToAllByType(SharedInternal.ConnectionType.Stim, np);
			} else {
				m_InternalServer.SendTo(PlayerID, np, 0, 0);
			}
		}

		/// <summary>
		/// Packet layout is TrackChange, TC, Channel, then the value. Val must have the runtime
		/// type TC calls for, because the unboxing casts below throw otherwise; for example, an int
		/// 5 passed for Volume fails where a double 5.0 succeeds.
		/// </summary>
		public void SendTrackChange(int PlayerID, object Val, TrackComponent TC, int Channel, bool SendToAll) {
			NetworkPacket np = GeneratePacket(Messages.TrackChange);
			np.Write(TC);
			np.Write(Channel);

			switch(TC) {
				case TrackComponent.BaseFrequency:
				case TrackComponent.BaseFrequency_Change:
				case TrackComponent.TOn:
				case TrackComponent.TOff:
				case TrackComponent.TAtt:
				case TrackComponent.Volume:
				case TrackComponent.Volume_Change:
				case TrackComponent.BaseFrequencyModulation_ModulationDepth:
				case TrackComponent.BaseFrequencyModulation_ModulationDepth_Change:
				case TrackComponent.BaseFrequencyModulation_ModulationFrequency:
				case TrackComponent.BaseFrequencyModulation_ModulationFrequency_Change:
				case TrackComponent.PrimaryAmplitudeModulation_ModulationDepth:
				case TrackComponent.PrimaryAmplitudeModulation_ModulationDepth_Change:
				case TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency:
				case TrackComponent.PrimaryAmplitudeModulation_ModulationFrequency_Change:
				case TrackComponent.SecondaryAmplitudeModulation_ModulationDepth:
				case TrackComponent.SecondaryAmplitudeModulation_ModulationDepth_Change:
				case TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency:
				case TrackComponent.SecondaryAmplitudeModulation_ModulationFrequency_Change:
					// Scalar components, including their _Change variants, travel as one double.
					np.Write((double)Val);
					break;
				case TrackComponent.BaseFrequency_Pattern:
				case TrackComponent.BaseFrequencyModulation_Pattern:
				case TrackComponent.PrimaryAmplitudeModulation_Pattern:
				case TrackComponent.SecondaryAmplitudeModulation_Pattern:
					// Pattern components travel as a double array.
					np.Write((double[])Val);
					break;
				case TrackComponent.BaseFrequencyModulation_Active:
				case TrackComponent.PrimaryAmplitudeModulation_Active:
				case TrackComponent.SecondaryAmplitudeModulation_Active:
					// Active flags travel as a bool.
					np.Write((bool)Val);
					break;
				default:
					// Every TrackComponent member is listed above, so only a value outside the
					// enum gets here, and it throws before anything is sent.
					throw new Exception("Invalid TrackComponent");
			}

			if(SendToAll) {
				m_Parent.SendToAllByType(SharedInternal.ConnectionType.Stim, np);
			} else {
				m_InternalServer.SendTo(PlayerID, np, 0, 0);
			}
		}

		/// <summary>
		/// Read order is password, username, connection ID. The server password is regenerated on
		/// each StartInternalServer, so a peer needs the one from the current run, which
		/// ApproveUserInfo hands out during the handshake.
		/// </summary>
		private void HandleApprove(ReceiveMessage Message) {
			string Password     = Message.ReceiveData.ReadString();
			string Username     = Message.ReceiveData.ReadString();
			int    ConnectionID = (int) Message.ReceiveData.Read(typeof(int));

			if(m_Parent.ServerPassword != Password){
				SendDisapprove(Message.SenderID, "Connection password incorrect");
				return;//No not this client didnt send the correct password - BOOT!!
			}

			// This is the record PlayerCreated added for the sender's player ID; filling it in
			// turns it into an approved Stim connection.
			InternalServer.ServerConnection SC = m_Parent.GetConnection(Message.SenderID);
			SC.ConnectionID = ConnectionID;
			SC.Username = Username;
			SC.Connection_Type = SharedInternal.ConnectionType.Stim;
			SC.Approved = true;
			SendApproved(Message.SenderID);
		}
	}
}
