/// <summary>
/// A console designed in HardwareHandler. Costs are in thousands, users per year in thousands of
/// units.
/// </summary>
public class CustomHardware {
	public string name;
	public int teamnumber;
	public int[] settings = new int[4];
	public int[] statrequirements = new int[4];
	public int points;
	public float cost;
	public float licensefee;
	public int[] activeusersperyear = new int[10];
	public bool indevelopment;
	public int myprojectnumber;

	public bool completed;
	public bool forsale;
	public int startsaledate;
	public int endsaledate = -1;
	public float unitssold;
}
