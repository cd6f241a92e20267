/*
 * Holds one pending removal in the instance Awake stores: LoadPanel keeps the structure and
 * whether to refund, Yes plays a sound and removes it once, and No forgets it.
 */
using UnityEngine;

public class PanelQuestionRemove : MonoBehaviour 
{
	// Вопрос: снести здание?
	private static PanelQuestionRemove _this;

	private BaseStructure structure;
	private bool returnGoods;

	void Awake()
	{
		_this = this;
	}

	public static void LoadPanel(BaseStructure bs, bool returnGoods)
	{
		_this.structure = bs;
		_this.returnGoods = returnGoods;
		Debug.Log("PanelQuestionRemove: remove " + bs.name + "?");
	}

	// кнопка Да
	public void Yes()
	{
		if(structure != null)
		{
			Sound.Play(SoundBase.buildDelMini);
			structure.Remove(returnGoods);
			structure = null;
		}
	}

	// кнопка Нет
	public void No()
	{
		structure = null;
	}
}
