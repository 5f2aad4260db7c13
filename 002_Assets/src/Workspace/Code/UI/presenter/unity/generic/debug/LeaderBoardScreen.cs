/*
 * A navigation place named "leader_board", exposed as the shared PLACE instance.
 */
using QuameVio.Service;
using QuameVio.Lib;

public class LeaderBoardScreen : Place
{
  protected LeaderBoardScreen() : base("leader_board") {}
  public static readonly LeaderBoardScreen PLACE = new LeaderBoardScreen();
}
