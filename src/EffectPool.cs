/*
 * The tap effects' pool (MainPanel.tapEffectPool); Pool does the work.
 */
public class EffectPool : Pool
{
}
