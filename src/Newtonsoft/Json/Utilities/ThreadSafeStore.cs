/*
 * Caches one creator-made value per key for lookups without locking. Get reads the current
 * dictionary directly and calls AddValue on a miss. AddValue creates the value, then under a lock
 * either starts the dictionary or copies it with the new key and swaps the reference in.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
	internal class ThreadSafeStore<TKey, TValue>
	{
		private Dictionary<TKey, TValue> _store;
		private readonly Func<TKey, TValue> _creator;
		private readonly object _lock = new object();

		public ThreadSafeStore(Func<TKey, TValue> creator)
		{
			if (creator == null)
			{
				throw new ArgumentNullException("creator");
			}
			_creator = creator;
		}

		public TValue Get(TKey key)
		{
			if (_store == null)
			{
				return AddValue(key);
			}
			TValue value;
			if (!_store.TryGetValue(key, out value))
			{
				return AddValue(key);
			}
			return value;
		}

		private TValue AddValue(TKey key)
		{
			// Created outside the lock; if another thread stored the key first, that stored value
			// is returned instead.
			TValue value = _creator(key);
			lock (_lock)
			{
				if (_store == null)
				{
					_store = new Dictionary<TKey, TValue>();
					_store[key] = value;
				}
				else
				{
					TValue existingValue;
					if (_store.TryGetValue(key, out existingValue))
					{
						return existingValue;
					}
					Dictionary<TKey, TValue> newStore = new Dictionary<TKey, TValue>(_store);
					newStore[key] = value;
					_store = newStore;
				}
				return value;
			}
		}
	}
}
