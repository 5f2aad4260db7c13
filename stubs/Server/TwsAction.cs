// Stand-in for the TWS game server: an action's handler, given the request's parameters,
// returns the whole XML answer.
public delegate string TwsAction(TwsRequest req);
