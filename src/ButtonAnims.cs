using UnityEngine;

/// <summary>
/// The moving parts of one page or panel, started or sent back together.
/// </summary>
public class ButtonAnims : MonoBehaviour {
	public MoveUIBase[] _moveParts;
	
	public void CallAllAnims(){
		foreach(MoveUIBase _part in _moveParts){
			_part.CallStart();
		}
	}
	
	public void ReverseAll(){
		foreach(MoveUIBase _part in _moveParts){
			_part.Reverse();
		}
	}
}
