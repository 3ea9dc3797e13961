/*
 * Contract for signals: callbacks take the signal itself and an object array, the same shape as
 * the params array that Dispatch accepts.
 */
using System;
using System.Collections.Generic;

namespace signal.api
{
	public interface IBaseSignal
	{
		void Dispatch(params object[] args);
		void AddListener(Action<IBaseSignal, object[]> callback);
		void AddOnce(Action<IBaseSignal, object[]> callback);
		void RemoveListener(Action<IBaseSignal, object[]> callback);
		List<Type> GetTypes();
	}
}
