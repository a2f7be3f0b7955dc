/*
 * Keeps ten control settings between sessions through Unity's PlayerPrefs, with the static
 * GlobalVariables fields as the live copy that both methods read or write. SaveInput turns each
 * KeyCode field into its enum name by string concatenation, stores it under a key named after the
 * field, and then flushes PlayerPrefs. LoadInput runs from Start and reads the same keys back,
 * each with its own default. It converts every name to a KeyCode through one switch per binding.
 * The key strings and the enum names are what tie the two methods together, so renaming either
 * side breaks the round trip.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

/// <summary>
/// The component must be on an active GameObject in a loaded scene for Start to run and restore the
/// bindings; SaveInput is static and can be called without any instance.
/// </summary>
[System.Serializable]
public class SaveYLoadInput : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once, before the component's first Update, so the bindings are read from
	/// PlayerPrefs as soon as this object becomes active; anything that reads GlobalVariables
	/// earlier sees whatever values those fields already held.
	/// </summary>
	public virtual void Start()
	{
		// LoadInput finishes in one call, reading ten keys and running nine switches with no
		// waiting across frames.
		LoadInput();
	}

	/// <summary>
	/// Static so any menu or script can store the current GlobalVariables bindings without a
	/// reference to this component; nothing here watches the fields, so it must be called after a
	/// binding changes.
	/// </summary>
	public static void  SaveInput()			//This Function Will Save All Controlls
{
	// Concatenating with String.Empty makes C# call ToString on the KeyCode, which gives the enum
	// member name, so KeyCode.UpArrow is stored as the text UpArrow, the same form the switches in
	// LoadInput match on.
	PlayerPrefs.SetString("inputW", 		String.Empty    + GlobalVariables.inputW);		//At "inputW" From Default "W"
	PlayerPrefs.SetString("inputA", 		String.Empty    + GlobalVariables.inputA);		//At "inputA" From Default "A"
	PlayerPrefs.SetString("inputS", 		String.Empty    + GlobalVariables.inputS);		//At "inputS" From Default "S"
	PlayerPrefs.SetString("inputD", 		String.Empty    + GlobalVariables.inputD);		//At "inputD" From Default "D"
	PlayerPrefs.SetString("inputQ", 		String.Empty    + GlobalVariables.inputQ);		//At "inputQ" From Default "Q"
	PlayerPrefs.SetString("inputE", 		String.Empty    + GlobalVariables.inputE);		//At "inputE" From Default "E"
	PlayerPrefs.SetString("inputZ", 		String.Empty    + GlobalVariables.inputZ);		//At "inputZ" From Default "Z"
	PlayerPrefs.SetString("inputX", 		String.Empty    + GlobalVariables.inputX);		//At "inputX" From Default "X"
	PlayerPrefs.SetString("inputC", 		String.Empty    + GlobalVariables.inputC);		//At "inputC" From Default "C"
	// Stored by the same concatenation; LoadInput copies whatever string comes back straight into
	// inputInvertY without checking it, so the text written here alone decides the value restored
	// later.
	PlayerPrefs.SetString("inputInvertY", 	String.Empty + GlobalVariables.inputInvertY);			//At "inputInvertY" From Default FALSE
	
	// Only the inputW binding is written to the Unity console as a spot check of the save; the
	// other nine values are not logged.
	Debug.Log("El input que se grabo fue: InputW_" + String.Empty + GlobalVariables.inputW);
	// PlayerPrefs.Save writes the new values to disk now instead of waiting for Unity to write
	// them when the application quits, so a crash after rebinding does not lose them.
	PlayerPrefs.Save();
}
	
	/// <summary>
	/// Instance method called from Start; calling it again later drops unsaved in-memory changes
	/// and reapplies the stored bindings, because it overwrites a GlobalVariables field whenever
	/// the stored name matches a case.
	/// </summary>
	public virtual void LoadInput()			//This Function Will Load All Controlls (Done in Start)
	{
		// The second argument is returned only when nothing is stored under the key, as on a first
		// run or after the prefs are cleared; a stored value is returned as it is, even one the
		// switches below do not know.
		var LoadInputW=PlayerPrefs.GetString("inputW", "W");					//Get the Keycode Saved in "inputW"
		var LoadInputA=PlayerPrefs.GetString("inputA", "A");					//Get the Keycode Saved in "inputA"
		var LoadInputS=PlayerPrefs.GetString("inputS", "S");					//Get the Keycode Saved in "inputS"
		var LoadInputD=PlayerPrefs.GetString("inputD", "D");					//Get the Keycode Saved in "inputD"
		var LoadInputQ=PlayerPrefs.GetString("inputQ", "Q");					//Get the Keycode Saved in "inputQ"
		var LoadInputE=PlayerPrefs.GetString("inputE", "E");					//Get the Keycode Saved in "inputE"
		var LoadInputZ=PlayerPrefs.GetString("inputZ", "Z");					//Get the Keycode Saved in "inputZ"
		var LoadInputX=PlayerPrefs.GetString("inputX", "X");					//Get the Keycode Saved in "inputX"
		var LoadInputC=PlayerPrefs.GetString("inputC", "C");					//Get the Keycode Saved in "inputC"
		// The fallback is the text false, not a bool, and it reaches inputInvertY unchanged when
		// nothing has been saved.
		var LoadInputInvertY=PlayerPrefs.GetString("inputInvertY", "false");	//Get the String Saved in "InputInvertY"
		
		// Each of the nine switches recognises the same 30 names: the four arrow keys and the 26
		// letters, listed in keyboard-row order. Matching is exact and case sensitive, so a stored
		// W selects KeyCode.W, while w or Space matches nothing.
		switch (LoadInputW)
		{
			case "UpArrow":					//--If The Loaded String Is "UpArrow"
			GlobalVariables.inputW=KeyCode.UpArrow;		//--Let's Make The Keycode "InputW" The Keycode "UpArrow"
			break;
			case "DownArrow":
			GlobalVariables.inputW=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputW=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputW=KeyCode.RightArrow;
			break;
			// The order of the letter cases has no effect, because a C# switch on strings matches
			// by value and not by position.
			case "Q":
			GlobalVariables.inputW=KeyCode.Q;
			break;
			// W is the default returned for the inputW key, so on a first run, with nothing saved,
			// this case is the one that executes.
			case "W":
			GlobalVariables.inputW=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputW=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputW=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputW=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputW=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputW=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputW=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputW=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputW=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputW=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputW=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputW=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputW=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputW=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputW=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputW=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputW=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputW=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputW=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputW=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputW=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputW=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputW=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputW=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputW=KeyCode.M;
			break;
		}
		
		// If LoadInputW matched none of the cases above, no assignment took place and inputW still
		// holds the value it had before LoadInput ran; the same holds for every switch below.
		switch (LoadInputA)
		{
			case "UpArrow":
			GlobalVariables.inputA=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputA=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputA=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputA=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputA=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputA=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputA=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputA=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputA=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputA=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputA=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputA=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputA=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputA=KeyCode.P;
			break;
			// Example: with nothing stored, LoadInputA is the default A, this case runs, and
			// inputA becomes KeyCode.A.
			case "A":
			GlobalVariables.inputA=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputA=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputA=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputA=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputA=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputA=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputA=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputA=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputA=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputA=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputA=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputA=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputA=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputA=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputA=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputA=KeyCode.M;
			break;
		}
		
		// Nothing compares the bindings with each other, so inputS can end up on the same KeyCode
		// as another action if that is what was saved.
		switch (LoadInputS)
		{
			case "UpArrow":
			GlobalVariables.inputS=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputS=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputS=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputS=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputS=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputS=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputS=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputS=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputS=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputS=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputS=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputS=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputS=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputS=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputS=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputS=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputS=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputS=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputS=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputS=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputS=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputS=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputS=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputS=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputS=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputS=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputS=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputS=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputS=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputS=KeyCode.M;
			break;
		}

		// Example round trip: if inputD was set to KeyCode.RightArrow and SaveInput ran, the
		// inputD key holds the text RightArrow; this switch then reaches the RightArrow case and
		// restores inputD to KeyCode.RightArrow.
		switch (LoadInputD)
		{
			case "UpArrow":
			GlobalVariables.inputD=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputD=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputD=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputD=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputD=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputD=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputD=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputD=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputD=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputD=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputD=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputD=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputD=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputD=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputD=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputD=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputD=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputD=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputD=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputD=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputD=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputD=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputD=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputD=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputD=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputD=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputD=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputD=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputD=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputD=KeyCode.M;
			break;
		}

		// A new bindable key, such as a digit or Space, needs a case with its exact enum name in
		// this switch and in each of the other eight, or that key will save but never load.
		switch (LoadInputQ)
		{
			case "UpArrow":
			GlobalVariables.inputQ=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputQ=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputQ=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputQ=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputQ=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputQ=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputQ=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputQ=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputQ=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputQ=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputQ=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputQ=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputQ=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputQ=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputQ=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputQ=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputQ=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputQ=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputQ=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputQ=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputQ=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputQ=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputQ=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputQ=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputQ=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputQ=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputQ=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputQ=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputQ=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputQ=KeyCode.M;
			break;
		}

		// Each switch writes only its own GlobalVariables field, so the nine blocks do not depend
		// on each other and their order does not matter.
		switch (LoadInputE)
		{
			case "UpArrow":
			GlobalVariables.inputE=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputE=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputE=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputE=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputE=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputE=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputE=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputE=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputE=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputE=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputE=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputE=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputE=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputE=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputE=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputE=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputE=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputE=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputE=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputE=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputE=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputE=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputE=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputE=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputE=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputE=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputE=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputE=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputE=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputE=KeyCode.M;
			break;
		}

		// The arrow case labels are KeyCode enum names, the same text SaveInput produces; changing
		// a label to anything else, such as Up, would stop a saved arrow binding from loading.
		switch (LoadInputZ)
		{
			case "UpArrow":
			GlobalVariables.inputZ=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputZ=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputZ=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputZ=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputZ=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputZ=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputZ=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputZ=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputZ=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputZ=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputZ=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputZ=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputZ=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputZ=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputZ=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputZ=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputZ=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputZ=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputZ=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputZ=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputZ=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputZ=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputZ=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputZ=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputZ=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputZ=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputZ=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputZ=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputZ=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputZ=KeyCode.M;
			break;
		}

		// A stored value that matches none of these cases stays in PlayerPrefs, so it is read
		// again at every start and ignored each time, until SaveInput overwrites it.
		switch (LoadInputX)
		{
			case "UpArrow":
			GlobalVariables.inputX=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputX=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputX=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputX=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputX=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputX=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputX=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputX=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputX=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputX=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputX=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputX=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputX=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputX=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputX=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputX=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputX=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputX=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputX=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputX=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputX=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputX=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputX=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputX=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputX=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputX=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputX=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputX=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputX=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputX=KeyCode.M;
			break;
		}

		// This is the last of the KeyCode switches; after it, each binding holds either its
		// decoded stored key or, where the name was not recognised, its previous value.
		switch (LoadInputC)
		{
			case "UpArrow":
			GlobalVariables.inputC=KeyCode.UpArrow;
			break;
			case "DownArrow":
			GlobalVariables.inputC=KeyCode.DownArrow;
			break;
			case "LeftArrow":
			GlobalVariables.inputC=KeyCode.LeftArrow;
			break;
			case "RightArrow":
			GlobalVariables.inputC=KeyCode.RightArrow;
			break;
			case "Q":
			GlobalVariables.inputC=KeyCode.Q;
			break;
			case "W":
			GlobalVariables.inputC=KeyCode.W;
			break;
			case "E":
			GlobalVariables.inputC=KeyCode.E;
			break;
			case "R":
			GlobalVariables.inputC=KeyCode.R;
			break;
			case "T":
			GlobalVariables.inputC=KeyCode.T;
			break;
			case "Y":
			GlobalVariables.inputC=KeyCode.Y;
			break;
			case "U":
			GlobalVariables.inputC=KeyCode.U;
			break;
			case "I":
			GlobalVariables.inputC=KeyCode.I;
			break;
			case "O":
			GlobalVariables.inputC=KeyCode.O;
			break;
			case "P":
			GlobalVariables.inputC=KeyCode.P;
			break;
			case "A":
			GlobalVariables.inputC=KeyCode.A;
			break;
			case "S":
			GlobalVariables.inputC=KeyCode.S;
			break;
			case "D":
			GlobalVariables.inputC=KeyCode.D;
			break;
			case "F":
			GlobalVariables.inputC=KeyCode.F;
			break;
			case "G":
			GlobalVariables.inputC=KeyCode.G;
			break;
			case "H":
			GlobalVariables.inputC=KeyCode.H;
			break;
			case "J":
			GlobalVariables.inputC=KeyCode.J;
			break;
			case "K":
			GlobalVariables.inputC=KeyCode.K;
			break;
			case "L":
			GlobalVariables.inputC=KeyCode.L;
			break;
			case "Z":
			GlobalVariables.inputC=KeyCode.Z;
			break;
			case "X":
			GlobalVariables.inputC=KeyCode.X;
			break;
			case "C":
			GlobalVariables.inputC=KeyCode.C;
			break;
			case "V":
			GlobalVariables.inputC=KeyCode.V;
			break;
			case "B":
			GlobalVariables.inputC=KeyCode.B;
			break;
			case "N":
			GlobalVariables.inputC=KeyCode.N;
			break;
			case "M":
			GlobalVariables.inputC=KeyCode.M;
			break;
			}
			
		// The invert-Y value needs no conversion because it was saved as text and is assigned back
		// as text, so any string kept under inputInvertY, recognised or not, replaces the current
		// value.
		GlobalVariables.inputInvertY = LoadInputInvertY;		//Save the Loaded Value
	}

}
