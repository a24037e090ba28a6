/* ############################################################################### */
public enum GUI_STATE
{
    /// <summary>
    /// HIDE is zero, so a field of this type that is never assigned starts as HIDE.
    /// </summary>
    HIDE = 0,
    SHOW,
    FADE_IN,
    FADE_OUT,

    SHOW_FROM_LEFT,
    SHOW_FROM_RIGHT,
    SHOW_FROM_TOP,
    SHOW_FROM_BOTTOM,
    SHOW_FROM_CORNER,

    HIDE_LEFT,
    HIDE_RIGHT,
    HIDE_TOP,
    HIDE_BOTTOM,
    HIDE_CORNER,
}

/* ############################################################################### */
public enum VIEW
{
    /// <summary>
    /// GROUND is zero and so is the default value of any VIEW field.
    /// </summary>
    GROUND = 0,
    ZOMBIE,
}
