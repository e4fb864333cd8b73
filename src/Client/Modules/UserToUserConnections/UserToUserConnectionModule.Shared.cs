/*
 * Defines the connection types and the base connection record shared by client and server
 * connections: an ID, a username and a type, all settable after construction.
 */
using SmartStim.Client.Common;
using System.Windows.Forms;

namespace SmartStim.Client.Modules.UserToUserConnections {
	/// <summary>
	/// Summary description for SharedInternal.
	/// </summary>
	public class SharedInternal {
		/// <summary>
		/// Private, so the class only serves as a container for its nested types.
		/// </summary>
		private SharedInternal() {
		}

		/// <summary>
		/// Values are written into packets and read back with Read(typeof(ConnectionType)), so the
		/// numbers are part of the message format; server records start as nil until approval.
		/// </summary>
		public enum ConnectionType{
			nil = 0,
			Stim =1,
			Database = 2
		}
		public class Connection {
			protected int m_ConnectionID=0;
			public int ConnectionID {
				get {
					return m_ConnectionID;
				}
				set {
					m_ConnectionID =value;
				}
			}

			protected string m_Username;
			public string Username {
				get {
					return m_Username;
				}
				set {
					m_Username = value;
				}
			}

			protected ConnectionType m_ConnectionType;
			public ConnectionType Connection_Type {
				get {
					return m_ConnectionType;
				}
				set {
					m_ConnectionType = value;
				}
			}
			public Connection(int ConnectionID, string Username) {
				m_ConnectionID = ConnectionID;
				m_Username = Username;
			}
		}
	}
}
