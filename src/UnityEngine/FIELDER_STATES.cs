/*
 * Enumerates fielder states as int values from zero; IDLE, being zero, is the default value of any
 * unassigned field of this type.
 */
namespace UnityEngine {
    public enum FIELDER_STATES {
        IDLE,
        MOVE_TOWARDS_BALL,
        PICK_AND_THROW_TOWARD_WICKET_KEEPER,
        WALK,
        CATCH_MID,
        CATCH_JUMP,
        APPEAL,
        PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR,
        CATCH_BOWLER,
        DIVE_LEFT,
        DIVE_RIGHT,
        UNDER_ARM_THROW,
        WAIT_FOR_BALL_TO_COME_CLOSE
    }
}
