using System.Collections;
using UnityEngine;

namespace QuameVio.Service {
	/// <summary>
	/// A request to a service: run Execute as a coroutine, then read the error state.
	/// </summary>
	public interface ServiceRequest : CapturesErrors {
		IEnumerator Execute(MonoBehaviour coroutineHost);
	}
}
