using UnityEngine;

public class loanmanager : MonoBehaviour {

	/// <summary>
	/// Weekly: takes the loan payment (at most what is still owed) from money and books it as other
	/// cost. Nothing owed, nothing happens.
	/// </summary>
	public static void loancheck(){
		_Main globs = _Main.vars();
		if(globs.loan <= 0){
			return;
		}
		float payment = Mathf.Min(globs.loanpayment, globs.loan);
		globs.money -= payment;
		globs.loan -= payment;
		globs.monthothercost += payment;
	}
}
