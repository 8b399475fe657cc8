/*
 * Chooses a step direction, Left, Right or No_Move, for one of four colored shields from the
 * shield's position and the ball's position. getMove first works out whether the ball lies above
 * or below the shield and to its left or right. It then picks a per-color rule by the id given to
 * the constructor. Each rule finds which stretch of that color's track the shield is on
 * (horizontal, angled or vertical) from its x, and from its y when x sits exactly on the corner,
 * and maps the ball's side to a move. The only state is the id, so calls can come in any order.
 */
using System;
using UnityEngine;

public class AI {
    /// <summary>
    /// The names describe where the ball lies as seen from the shield; SamePoint is also returned
    /// whenever the two share an x or a y.
    /// </summary>
    public enum RelativePosition {LowerRight, UpperRight, LowerLeft, UpperLeft, SamePoint}; 
    public enum Move {Left, Right, No_Move};
    public enum ShieldPosition {Horizontal, Vertical, Angle};
    /// <summary>
    /// Compared against the four shield tag strings in getMove; any other value makes every move
    /// No_Move.
    /// </summary>
    private String whoAmI;

    public AI(String id) {
        whoAmI = id;
    }
        

    /// <summary>
    /// Uses strict comparisons on both axes. Shield (0,0) with ball (-1,-2) gives LowerLeft, while
    /// ball (0,5) or (3,0) ties on one axis and falls through to SamePoint.
    /// </summary>
    RelativePosition findRelativePositionOfBallFromShield(Vector2 shieldPosition, Vector2 ballPosition) {
        if (shieldPosition.x > ballPosition.x && shieldPosition.y > ballPosition.y) {
            return RelativePosition.LowerLeft;
        }
        if (shieldPosition.x < ballPosition.x && shieldPosition.y > ballPosition.y) {
            return RelativePosition.LowerRight;
        }
        if (shieldPosition.x > ballPosition.x && shieldPosition.y < ballPosition.y) {
            return RelativePosition.UpperLeft;
        }
        if (shieldPosition.x < ballPosition.x && shieldPosition.y < ballPosition.y) {
            return RelativePosition.UpperRight;
        }
        return RelativePosition.SamePoint;
    }

    /// <summary>
    /// x between 3 and 5 is Angle, x == 3 is Angle only below y 3, any other x &lt;= 3 is Vertical,
    /// and x &gt;= 5 is Horizontal. Angle and Vertical take the same branches, so example shield
    /// (4,2) with the ball lower-left gives Right.
    /// </summary>
    Move findMoveForRed(RelativePosition rp, Vector2 myPosition) { 
        ShieldPosition sp = ShieldPosition.Horizontal;
        if ((myPosition.x < 5 && myPosition.x > 3) || (myPosition.y < 3 && myPosition.x == 3)) {
            sp = ShieldPosition.Angle;
        }
        else if (myPosition.x <= 3) {
            sp = ShieldPosition.Vertical;
        }
        
        switch (rp){
        case RelativePosition.LowerLeft:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Left;
            } else {
                return Move.Right;
            }
        case RelativePosition.LowerRight:
            return Move.Right;
        case RelativePosition.UpperLeft:
            return Move.Left;
        case RelativePosition.UpperRight:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Right;
            } else {
                return Move.Left;
            }
        default:
            return Move.No_Move;
        }
    }

    /// <summary>
    /// Mirror of the red rule across x = 0: -5 &lt; x &lt; -3, or x == -3 below y 3, is Angle;
    /// other x &gt;= -3 is Vertical; x &lt;= -5 is Horizontal. Here lower-right and upper-left
    /// depend on the stretch.
    /// </summary>
    Move findMoveForBlue(RelativePosition rp, Vector2 myPosition) {
        ShieldPosition sp = ShieldPosition.Horizontal;
        if ((myPosition.x > -5 && myPosition.x < -3) || (myPosition.y < 3 && myPosition.x == -3)) {
            sp = ShieldPosition.Angle;
        }
        else if (myPosition.x >= -3) {
            sp = ShieldPosition.Vertical;
        }
        
        switch (rp){
        case RelativePosition.LowerLeft:
            return Move.Left;
        case RelativePosition.LowerRight:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Right;
            } else {
                return Move.Left;
            }
        case RelativePosition.UpperLeft:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Left;
            } else {
                return Move.Right;
            }
        case RelativePosition.UpperRight:
            return Move.Right;
        default:
            return Move.No_Move;
        }
    }

    /// <summary>
    /// Same x ranges as blue, but the corner x == -3 counts as Angle above y -3; the move table
    /// matches red's.
    /// </summary>
    Move findMoveForYellow(RelativePosition rp, Vector2 myPosition) {
        ShieldPosition sp = ShieldPosition.Horizontal;
        if ((myPosition.x > -5 && myPosition.x < -3) || (myPosition.y > -3 && myPosition.x == -3)) {
            sp = ShieldPosition.Angle;
        }
        else if (myPosition.x >= -3) {
            sp = ShieldPosition.Vertical;
        }
        
        switch (rp){
        case RelativePosition.LowerLeft:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Left;
            } else {
                return Move.Right;
            }
        case RelativePosition.LowerRight:
            return Move.Right;
        case RelativePosition.UpperLeft:
            return Move.Left;
        case RelativePosition.UpperRight:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Right;
            } else {
                return Move.Left;
            }
        default:
            return Move.No_Move;
        }
    }

    /// <summary>
    /// Same x ranges as red with the corner test on y &gt; -3; the move table matches blue's.
    /// </summary>
    Move findMoveForGreen(RelativePosition rp, Vector2 myPosition) {
        ShieldPosition sp = ShieldPosition.Horizontal;
        if ((myPosition.x < 5 && myPosition.x > 3) || (myPosition.y > -3 && myPosition.x == 3)) {
            sp = ShieldPosition.Angle;
        }
        else if (myPosition.x <= 3) {
            sp = ShieldPosition.Vertical;
        }
        
        switch (rp){
        case RelativePosition.LowerLeft:
            return Move.Left;
        case RelativePosition.LowerRight:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Right;
            } else {  
                return Move.Left;
            }
        case RelativePosition.UpperLeft:
            if (sp == ShieldPosition.Horizontal) {
                return Move.Left;
            } else {
                return Move.Right;
            }
        case RelativePosition.UpperRight:
            return Move.Right;
        default:
            return Move.No_Move;
       }
    }
    /// <summary>
    /// The relative position is computed once from the two world positions and handed to the rule
    /// that matches the id.
    /// </summary>
    public Move getMove(Vector2 myPosition, Vector2 ballPosition) {
        RelativePosition dir = findRelativePositionOfBallFromShield(myPosition, ballPosition);

        if (whoAmI.Equals("RedShield")) {
            return findMoveForRed(dir, myPosition);
        } else if (whoAmI.Equals("BlueShield")) {
            return findMoveForBlue(dir, myPosition);
        } else if (whoAmI.Equals("YellowShield")) {
            return findMoveForYellow(dir, myPosition);
        } else if (whoAmI.Equals("GreenShield")) {
            return findMoveForGreen(dir, myPosition);
        }
        return Move.No_Move;
    }
}
