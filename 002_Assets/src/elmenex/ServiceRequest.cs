using System.Collections;
using UnityEngine;

namespace QuameVio.Service {
	public interface ServiceRequest : CapturesErrors {
		IEnumerator Execute(MonoBehaviour coroutineHost);
	}
}
