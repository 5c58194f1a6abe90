/*
 * Caches one value per key made by the creator. Get reads without a lock. AddValue, under the
 * lock, copies the dictionary, adds the key and swaps the copy in, so a dictionary is never
 * written after readers can see it.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
	internal class ThreadSafeStore<TKey, TValue>
	{
		Dictionary<TKey, TValue> _store;
		readonly Func<TKey, TValue> _creator;
		readonly object _lock = new object();

		public ThreadSafeStore(Func<TKey, TValue> creator)
		{
			if (creator == null)
				throw new ArgumentNullException("creator");

			_creator = creator;
		}

		public TValue Get(TKey key)
		{
			if (_store == null)
				return AddValue(key);

			TValue value;
			if (!_store.TryGetValue(key, out value))
				return AddValue(key);

			return value;
		}

		TValue AddValue(TKey key)
		{
			// Runs outside the lock, so racing threads may each create a value for a key. The
			// first one stored is the one every later caller gets.
			TValue value = _creator(key);

			lock (_lock)
			{
				if (_store == null)
				{
					_store = new Dictionary<TKey, TValue> { { key, value } };
				}
				else
				{
					// another thread may have added the value already
					TValue existing;
					if (_store.TryGetValue(key, out existing))
						return existing;

					Dictionary<TKey, TValue> newStore = new Dictionary<TKey, TValue>(_store);
					newStore[key] = value;
					_store = newStore;
				}

				return value;
			}
		}
	}
}
