/// <summary>
/// Nine sound names, numbered 0 (Danplayer) to 8 (eat).
/// </summary>
public enum Sounds
{
    Danplayer,
    Danenemy,
    enemydie,
    playerdie,
    star,
    Ready,
    button,
    ulti,
    eat
}
