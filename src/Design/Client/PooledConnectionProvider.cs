/*
 * Hands out design-server connections, keeping a separate round-robin pool for each distinct
 * ConnectionAttributes value. A pool opens all its connections on the first request for those
 * attributes, and callers receive the pool's active one. Invalidating recycles the active
 * connection, and its Recycling event moves the pool to the next slot, so later requests reach
 * another connection. The dictionary and each pool's array are guarded by their own locks.
 */
using System;
using System.Collections.Generic;

namespace MonoTouch.Design.Client
{
	public class PooledConnectionProvider : IConnectionProvider, IDisposable
	{
		int connectionsPerDevice;
		Func<ConnectionAttributes, ServerProcessConnection> createConnection;
		Dictionary<ConnectionAttributes, Pool> pool;

		class Pool
		{
			/// <summary>
			/// Slot of the connection handed out; it advances cyclically, e.g. with three
			/// connections 0, 1, 2, 0.
			/// </summary>
			int activeIndex;
			Func<ServerProcessConnection> acquire;
			ServerProcessConnection[] connections;

			public Pool (int count, Func<ServerProcessConnection> acquire)
			{
				this.acquire = acquire;
				connections = new ServerProcessConnection[count];
				for (int i = 0; i < count; i ++) {
					connections [i] = Acquire ();
				}
			}

			public ServerProcessConnection Active {
				get {
					lock (connections) {
						return connections [activeIndex];
					}
				}
			}

			public void Recycle ()
			{
				lock (connections) {
					// A slot emptied by Dispose is refilled with a fresh connection instead of
					// being recycled.
					if (connections [activeIndex] != null) {
						connections [activeIndex].Recycle ();
					} else {
						connections [activeIndex] = Acquire ();
					}
				}
			}

			ServerProcessConnection Acquire ()
			{
				var c = acquire ();
				c.Recycling += delegate(object sender, EventArgs e) {
					lock (connections) {
						// Only the active connection's recycling advances the index; Active takes
						// the same lock again, which is allowed on the same thread.
						if (sender == Active) {
							activeIndex = (activeIndex + 1) % connections.Length;
						}
					}
				};
				return c;
			}

			public void Dispose ()
			{
				lock (connections) {
					for (int i = 0; i < connections.Length; i++) {
						if (connections [i] != null)
							connections [i].Dispose ();
						connections [i] = null;
					}
				}
			}
		}

		public PooledConnectionProvider (int connectionsPerDevice, Func<ConnectionAttributes, ServerProcessConnection> createConnection)
		{
			this.connectionsPerDevice = connectionsPerDevice;
			this.createConnection = createConnection;
			pool = new Dictionary<ConnectionAttributes, Pool> ();
		}

		#region IConnectionProvider implementation
		public ServerProcessConnection GetConnection (ConnectionAttributes attributes)
		{
			Pool p;
			lock (pool) {
				// Lookup uses ConnectionAttributes equality, so equal settings from different
				// objects share one pool; the pool and its connections are created while the
				// dictionary lock is held.
				if (!pool.TryGetValue (attributes, out p)) {
					p = new Pool (connectionsPerDevice, () => {
						return createConnection (attributes);
					});
					pool [attributes] = p;
				}
			}
			// Read after the dictionary lock is released; the pool's own lock guards the slot.
			return p.Active;
		}

		public void InvalidateConnection (ConnectionAttributes attributes)
		{
			lock (pool) {
				Pool p;
				if (pool.TryGetValue (attributes, out p)) {
					p.Recycle ();
				}
			}
		}
		#endregion

		#region IDisposable implementation

		public void Dispose ()
		{
			// Disposes every pool's connections and then drops the dictionary.
			if (pool != null) {
				foreach (var kvp in pool) {
					kvp.Value.Dispose ();
				}
				pool = null;
			}
		}

		#endregion
	}
}
