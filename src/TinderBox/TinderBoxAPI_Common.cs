namespace TinderBox
{
    // Possible controller players. Used with API commands.
    public enum Players { Player1, Player2, Player3, Player4, AnyPlayer }
    // Possible controller buttons. Used with API commands.
    public enum Controls { Up, Down, Left, Right, Button1, Button2, Button3, Button4, Button5, Start }
}
