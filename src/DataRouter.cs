using System;
using System.Collections.Generic;

namespace DataTransfer
{
	/// <summary>
	/// Delivers each sent value to the handlers of its type and keeps it as that type's last value.
	/// </summary>
	public static class DataRouter
	{
		private static readonly Dictionary<DataType, List<Action>> _handlers = new Dictionary<DataType, List<Action>>();
		private static readonly Dictionary<DataType, object> _data = new Dictionary<DataType, object>();

		public static void SubscribeTo(DataType type, Action handler)
		{
			List<Action> handlers;
			if (!_handlers.TryGetValue(type, out handlers))
			{
				handlers = new List<Action>();
				_handlers[type] = handlers;
			}
			handlers.Add(handler);
		}

		public static void UnsubscribeFrom(DataType type, Action handler)
		{
			List<Action> handlers;
			if (_handlers.TryGetValue(type, out handlers))
			{
				handlers.Remove(handler);
			}
		}

		/// <summary>
		/// A handler subscribed while this value is delivered waits for the next one; a handler
		/// unsubscribed meanwhile is not called.
		/// </summary>
		public static void SendData<T>(DataType type, T data)
		{
			_data[type] = data;
			List<Action> handlers;
			if (!_handlers.TryGetValue(type, out handlers))
			{
				return;
			}
			foreach (var handler in handlers.ToArray())
			{
				if (handlers.Contains(handler))
				{
					handler();
				}
			}
		}

		public static T GetData<T>(DataType type)
		{
			object data;
			return _data.TryGetValue(type, out data) ? (T)data : default(T);
		}

		public static void Reset()
		{
			_handlers.Clear();
			_data.Clear();
		}
	}
}
