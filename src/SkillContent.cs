/*
 * Pairs an integer Value with a float Parameter, both set by the constructor and publicly
 * writable.
 */
using UnityEngine;

public class SkillContent
{
	// 記録する値を定義する
	public int Value;
	
	// 記録するパラメーターを定義する
	public float Parameter;

	// コンストラクタ
	public SkillContent(int value, float parameter)
	{
		Value = value;
		Parameter = parameter;
	}
}
