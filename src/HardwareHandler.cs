/*
 * Drives the screen for designing a custom hardware project. OnEnable gives it a random name,
 * clears the team choice and sets each of four component rows to the lowest research index in that
 * row's fixed band, or to -1 if that research is missing. The arrow, team and name handlers update
 * the fields, and the arrow and team handlers then call Updatev2. Updatev2 refreshes the team
 * buttons, arrows, labels, cost and the accept button. startdev checks money and team, turns the
 * settings into a saved CustomHardware owned by the chosen team, and charges the cost.
 */
using UnityEngine;

public class HardwareHandler : MonoBehaviour
{
    public UIInput nameval;
    public GameObject[] fields = new GameObject[4];
    public GameObject[] larrows = new GameObject[4];
    public GameObject[] rarrows = new GameObject[4];
    public GameObject[] teams;
    public GameObject acceptbutton;
    public bool indevelopment;
    public bool completed;
    public bool forsale;
    public int points;
    public float cost;
    public UILabel[] costlabels;
    public string name;
    /// <summary>
    /// Set in Start, so it holds the last instance whose Start ran.
    /// </summary>
    public static HardwareHandler me;
    _Main globs;
    public CustomHardware hardware;
    /// <summary>
    /// -1 means no team is chosen. Updatev2 enables accept only for teams 0 to 2.
    /// </summary>
    public int selectedteam = -1;
    /// <summary>
    /// Holds one research index per row, or -1 when the row's first research is not loaded.
    /// </summary>
    public int[] settings = new int[4];
    public int endsaledate = -1; 

    // Use this for initialization
    void Start()
    {
        me = this;
    }

    public void updatename()
    {
        name = UIInput.current.value;
    }

    void OnEnable()
    {
        // The int overload of Random.Range excludes its maximum, so the suffix runs from 1 to
        // 9999.
        name = "Super Con " + Random.Range(1, 10000);
        nameval.value = name;
        globs = _Main.vars();
        cost = 0;
        selectedteam = -1;
        hardware = new CustomHardware();
        // Row bands: 0 is 54..59, 1 is 60..65, 2 is 66..70, 3 is 71..74. For example, row 2 starts
        // at 66 if research 66 is loaded, with only the right arrow shown and only if 67 is
        // loaded. Otherwise it shows "Research Required" and is set to -1.
        for (int i = 0; i < settings.Length; i++)
        {
            int currentmin = 0;
            int currentmax = 0;
            switch (i)
            {
                case 0:
                    currentmin = 54;
                    currentmax = 59;
                    break;
                case 1:
                    currentmin = 60;
                    currentmax = 65;
                    break;
                case 2:
                    currentmin = 66;
                    currentmax = 70;
                    break;
                case 3:
                    currentmin = 71;
                    currentmax = 74;
                    break;
            }
            settings[i] = currentmin;
            if (_SaveManager.loadresearch(currentmin))
            {
                fields[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.research[settings[i], 0], false);
                larrows[i].SetActive(false);
                if (_SaveManager.loadresearch(currentmin + 1))
                {
                    rarrows[i].SetActive(true);
                }
                else
                {
                    rarrows[i].SetActive(false);
                }
            }
            else
            {
                fields[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation("Research Required", false);
                larrows[i].SetActive(false);
                rarrows[i].SetActive(false);
                settings[i] = -1;
            }
        }
        // Applies team visibility, cost and accept state on top of the row reset above.
        Updatev2();
    }

    void Updatev2()
    {
        globs = _Main.vars();
        for (int i = 0; i < teams.Length; i++)
        {
            // Hides the button of any team whose workingOnProject entry is nonzero. Teams 1 and 2
            // are also hidden until research 43 or 44 is loaded.
            if (globs.workingOnProject[i] != 0)
            {
                teams[i].SetActive(false);
            }
            else
            {
                teams[i].SetActive(true);
            }
        }
        if (!_SaveManager.loadresearch(43))
            teams[1].gameObject.SetActive(false);
        if (!_SaveManager.loadresearch(44))
            teams[2].gameObject.SetActive(false);
        // Enables every button, then disables the chosen one so it reads as selected.
        if (selectedteam == -1)
        {
            for (int i = 0; i < teams.Length; i++)
            {
                teams[i].GetComponent<UIButton>().isEnabled = true;
            }
        }
        else
        {
            for (int i = 0; i < teams.Length; i++)
            {
                teams[i].GetComponent<UIButton>().isEnabled = true;
            }
            teams[selectedteam].GetComponent<UIButton>().isEnabled = false;
        }

        cost = 0;
        for (int i = 0; i < settings.Length; i++)
        {
            int currentmin = 0;
            int currentmax = 0;
            switch (i)
            {
                case 0:
                    currentmin = 54;
                    currentmax = 59;
                    break;
                case 1:
                    currentmin = 60;
                    currentmax = 65;
                    break;
                case 2:
                    currentmin = 66;
                    currentmax = 70;
                    break;
                case 3:
                    currentmin = 71;
                    currentmax = 74;
                    break;
            }
            // Keeps each row's current index and only shows an arrow when the neighbouring index
            // is loaded and inside the band. For example, row 3 at 74 hides the right arrow
            // because 75 exceeds 74.
            if (_SaveManager.loadresearch(currentmin))
            {
                fields[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.research[settings[i], 0], false);
                if (_SaveManager.loadresearch(settings[i] + 1) && settings[i] + 1 <= currentmax)
                {
                    rarrows[i].SetActive(true);
                }
                else
                {
                    rarrows[i].SetActive(false);
                }
                if (_SaveManager.loadresearch(settings[i] - 1) && settings[i] - 1 >= currentmin)
                {
                    larrows[i].SetActive(true);
                }
                else
                {
                    larrows[i].SetActive(false);
                }
            }
            else
            {
                fields[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation("Research Required", false);
                larrows[i].SetActive(false);
                rarrows[i].SetActive(false);
                settings[i] = -1;
            }
        }
        // Sums column 6 of the four chosen research rows, for example 10+20+30+40 gives 100. If
        // any setting is not above zero, cost stays 0.
        if (settings[0] > 0 && settings[1] > 0 && settings[2] > 0 && settings[3] > 0)
            cost = int.Parse(staticglobs.research[settings[0], 6]) + int.Parse(staticglobs.research[settings[1], 6]) + int.Parse(staticglobs.research[settings[2], 6]) + int.Parse(staticglobs.research[settings[3], 6]);
        hardware.cost = cost;
        // Accept needs a team from 0 to 2 and all four rows set to an index of zero or more.
        if (selectedteam < 0 || selectedteam > 2 || settings[0] < 0 || settings[1] < 0 || settings[2] < 0 || settings[3] < 0)
        {
            acceptbutton.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            acceptbutton.GetComponent<UIButton>().isEnabled = true;
        }
        for (int i = 0; i < costlabels.Length; i++)
        {
            // N2 formats with two decimals in the current culture, so a cost of 100 shows as
            // "$100.00K".
            costlabels[i].text = I2.Loc.LocalizationManager.GetTermTranslation("Cost:", false) + " $" + hardware.cost.ToString("N2") + "K";
        }
    }

    public void switchteams()
    {
        // The pressed button's mynumber.num is taken as the team index.
        selectedteam = UIButton.current.gameObject.GetComponent<mynumber>().num;
        Updatev2();
    }
    public void right()
    {
        int currentmin = 0;
        int currentmax = 0;
        // The pressed arrow's mynumber.num names the row, and the switch picks that row's band.
        int rowNumber = UIButton.current.gameObject.GetComponent<mynumber>().num;
        switch (UIButton.current.gameObject.GetComponent<mynumber>().num)
        {
            case 0:
                currentmin = 54;
                currentmax = 59;
                break;
            case 1:
                currentmin = 60;
                currentmax = 65;
                break;
            case 2:
                currentmin = 66;
                currentmax = 70;
                break;
            case 3:
                currentmin = 71;
                currentmax = 74;
                break;
        }
        // Steps up only when the next index is loaded and still inside the band. Row 1 at 65 stays
        // at 65 because 66 is beyond 65. Otherwise nothing changes.
        if (_SaveManager.loadresearch(settings[rowNumber] + 1) && settings[rowNumber] + 1 <= currentmax)
        {
            settings[rowNumber]++;
        }
        else
        {
        }
        // Rows at -1 keep their "Research Required" label. Updatev2 relabels the rows again
        // afterwards.
        for (int i = 0; i < settings.Length; i++)
        {
            if (settings[i] >= 0)
                fields[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.research[settings[i], 0], false);
        }
        Updatev2();
    }
    public void left()
    {
        int currentmin = 0;
        int currentmax = 0;
        int rowNumber = UIButton.current.gameObject.GetComponent<mynumber>().num;
        switch (UIButton.current.gameObject.GetComponent<mynumber>().num)
        {
            case 0:
                currentmin = 54;
                currentmax = 59;
                break;
            case 1:
                currentmin = 60;
                currentmax = 65;
                break;
            case 2:
                currentmin = 66;
                currentmax = 70;
                break;
            case 3:
                currentmin = 71;
                currentmax = 74;
                break;
        }
        // Mirror of right: steps down only when the previous index is loaded and not below the
        // band minimum.
        if (_SaveManager.loadresearch(settings[rowNumber] - 1) && settings[rowNumber] - 1 >= currentmin)
        {
            settings[rowNumber]--;
        }
        else
        {
        }

        for (int i = 0; i < settings.Length; i++)
        {
            if (settings[i] >= 0)
                fields[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.research[settings[i], 0], false);
        }
        Updatev2();

    }

    public void startdev()
    {
        // Recomputes cost and settings from the current research before they are checked against
        // money.
        Updatev2();
        if (cost <= globs.money && selectedteam >= 0 && selectedteam <= 2)
        {
            globs.money -= cost;
            CustomHardware h = new CustomHardware();
            h.name = name;
            h.teamnumber = selectedteam;
            // Cloned, so later arrow presses on this screen do not change the saved hardware's
            // settings.
            h.settings = (int[])settings.Clone();
            for (int i = 0; i < settings.Length; i++)
            {
                print(i + " | setting | " + settings[i]);
                // Columns 7 to 10 of each chosen research row are summed into that row's stat
                // requirement.
                for (int j = 0; j < 4; j++)
                {
                    h.statrequirements[i] += int.Parse(staticglobs.research[settings[i], j + 7]);
                }
            }
            h.points = 0;
            h.cost = 0;
            print(h.settings[0] + " | " + h.settings[1] + " | " + h.settings[2] + " | " + h.settings[3]);

            // Points total the four stat requirements. Cost is rebuilt from column 6, giving the
            // same sum Updatev2 shows.
            for (int i = 0; i < settings.Length; i++)
            {
                h.points += h.statrequirements[i];
                h.cost += int.Parse(staticglobs.research[settings[i], 6]);
            }
            // The fee is 4.5% of cost, capped at 4750. A cost of 100000 gives 4500, while 200000
            // gives 9000 and is capped to 4750.
            h.licensefee = Mathf.Min(h.cost * 0.045f, 4750);
            // Each year's users are cost divided by a random lifespan, times a factor that rises
            // to 1 in year 3 and then declines. With cost 100 and lifespan 20 the base is 5: year
            // 0 gives ceil(1.0)=1, year 3 gives 5 and year 9 gives ceil(0.75)=1.
            float lifespan = Random.Range(11.05f, 22.05f);
            h.activeusersperyear[0] = Mathf.CeilToInt((h.cost / lifespan) * 0.2f);
            h.activeusersperyear[1] = Mathf.CeilToInt((h.cost / lifespan) * 0.45f);
            h.activeusersperyear[2] = Mathf.CeilToInt((h.cost / lifespan) * 0.8f);
            h.activeusersperyear[3] = Mathf.CeilToInt((h.cost / lifespan) * 1f);
            h.activeusersperyear[4] = Mathf.CeilToInt((h.cost / lifespan) * 0.9f);
            h.activeusersperyear[5] = Mathf.CeilToInt((h.cost / lifespan) * 0.8f);
            h.activeusersperyear[6] = Mathf.CeilToInt((h.cost / lifespan) * 0.6f);
            h.activeusersperyear[7] = Mathf.CeilToInt((h.cost / lifespan) * 0.4f);
            h.activeusersperyear[8] = Mathf.CeilToInt((h.cost / lifespan) * 0.3f);
            h.activeusersperyear[9] = Mathf.CeilToInt((h.cost / lifespan) * 0.15f);

            // The hardware cost is also added to this month's other costs, on top of the money
            // already deducted.
            globs.monthothercost += h.cost;
            h.indevelopment = true;
            globs.hardwarenumber += 1;
            // A nonzero value makes Updatev2 hide this team's button. The incremented counter
            // becomes both the project number and the save slot.
            globs.workingOnProject[selectedteam] = 4;
            h.myprojectnumber = globs.hardwarenumber;
            globs.projectnumber[selectedteam] = globs.hardwarenumber;
            globs.hardware[selectedteam] = h;
            // Saved under the new hardwarenumber before the project window is closed.
            _SaveManager.SaveHardware(h, globs.hardwarenumber);
            createprojectwindowhandler.me.DeactivateWindow();
        }
    }
}
