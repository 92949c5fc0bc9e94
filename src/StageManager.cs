/// <summary>
/// Stage numbers as Boss.i_bossIndex counts them (stage5 is index 4, stage10 index 9).
/// </summary>
public class StageManager
{
    public enum StageIndex { stage5 = 4, stage10 = 9 }
}
