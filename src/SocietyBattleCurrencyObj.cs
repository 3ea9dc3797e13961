/// <summary>
/// Holds one society battle settings row filled by SocietyBattleCurrencyObj_c.Init; Build is empty,
/// so every field keeps the value read from the record.
/// </summary>
public class SocietyBattleCurrencyObj : CsvBase
{
	//Your Script Code
    public int participation_award;
    public int vip_lv;
    //æè±è´¡ç®
	public int vanguard_integral_m;
	public int vanguard_integral_n;
	public float vanguard_currency_x;
	public float vanguard_currency_y;//VIP excel ä¸­
	public float vanguard_currency_z;
	public float vanguard_currency_m;
	public float vanguard_feats_x;
	public float vanguard_feats_y;
	public float vanguard_feats_z;
	public float vanguard_feats_m;
   //å éè´¡ç®
	public int reggie_integral_m;
	public int reggie_integral_n;
	public float reggie_win_x;
	public float reggie_byewin_x;
	public float reggie_lose_x;
	public float reggie_winfeats_x;
	public float reggie_byewinfeats_x;
	public float reggie_losefeats_x;
  //æä¿è´¡ç®
	public int command_integral_m;
	public int command_integral_n;
	public float command_win_x;
	public float command_byewin_x;
	public float command_lose_x;
	public float command_winfeats_x;
	public float command_byewinfeats_x;
	public float command_losefeats_x;

	public int custome_id;
    //æ¶é´åæ­¥éªè¡¨
    public string[] registration_time;
    public string[] adjustment_time;
    public string[] pioneer_time;
    public string[] reggie_time;
    public string[] command_time;
    public string[] vacuum_time;
    public string match_time;
    public string automatic_array_time;

	public override void Build()
	{

	}
}
//end of file
