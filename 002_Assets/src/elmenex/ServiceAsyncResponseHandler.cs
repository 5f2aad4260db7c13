using System;

namespace QuameVio.Service {
	public class ServiceAsyncResponseHandler<R> where R : ServiceRequest {
		private Action<R> m_onSuccess;
		private Action<R> m_onFail;

		public ServiceAsyncResponseHandler(Action<R> onSuccess, Action<R> onFail) {
			m_onSuccess = onSuccess;
			m_onFail = onFail;
		}

		public void HandleResponse(R req) {
			if (req.IsError) {
				m_onFail(req);
			}
			else {
				m_onSuccess(req);
			}
		}
	}
}
