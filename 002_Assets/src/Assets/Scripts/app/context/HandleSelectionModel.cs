/*
 * Handle selection model with a settable chosen handle and a list of suggestions; SetHandle
 * reports its outcome through an asynchronous response handler.
 */
using System;
using System.Collections.Generic;

public interface HandleSelectionModel
    : LoadableModel, CoLoadableModel, TicToc.Model
{
    String SelectedHandle { get; set; }
    List<String> SuggestedHandles { get; }

    void SetHandle(string desiredHandle, QuameVio.Service.ServiceAsyncResponseHandler<SetHandleRequest> resHandler);
}
