/*
 * In Awake, loads the game's data tables from CSV files into static two-dimensional string arrays
 * that other scripts read through the class. For example, consolecsv holds platform names and
 * genrenames holds genre names.
 */
using UnityEngine;

public class staticglobs : MonoBehaviour {

public string[,] consolenamesstrings;
public static string[,] platformnames;

public string[,] genrenamestring;
public string[,] themenamestring;
public static string[,] genrenames;
public static string[,] themenames;
public static string[,] consolecsv;
public static string[,] themegenrecombo;
public static string[,] themecombo;
public static string[,] research;
public static string[,] consoledates;
public static string[,] consolemarket;
public static string[,] consolefeeandsuch;
public static string[,] stats;
public static string[,] dc;

void Awake()
{
// genrenames and themenames first take the instance arrays and are then replaced by the CSV loads
// below; platformnames keeps the instance array.
platformnames = consolenamesstrings;
genrenames = genrenamestring;
themenames = themenamestring;

consolecsv = CSV.LoadCsv("listofconsolenamesfinal",0);
genrenames = CSV.LoadCsv("gamegenres",0);
themenames = CSV.LoadCsv("gamethemes",0);
// themecombo and themegenrecombo hold numbers as text, which salesinfo parses and adds into one
// combo score.
themecombo = CSV.LoadCsv("themecombes",0);
themegenrecombo = CSV.LoadCsv("themegenrecombochart",0);
research = CSV.LoadCsv("researchcsv3",0);
consoledates = CSV.LoadCsv("consolestartenddates",0);
consolemarket = CSV.LoadCsv("consolesalenumbers - Copy",0);
consolefeeandsuch = CSV.LoadCsv("consolefeeandpricesensitivity",0);
stats = CSV.LoadCsv("statpercentages",0);
dc = CSV.LoadCsv("gamegenredesignchoices",0);
}
}
