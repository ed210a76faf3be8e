/*
 * Counts the living "girl" and "boy" objects every frame and writes both counts to the farm
 * screen. As soon as either count is zero it sets gameOver, and nothing here clears it again.
 */
using UnityEngine;

[System.Serializable]
public class TeamDate : MonoBehaviour {
	private int girlListNum = 0;
	private int boyListNum = 0;
	
	//农场页面显示猪的数量
	public SpriteText girlNum;
	public SpriteText boyNum;
	
	//农场页面是否显示
	public bool gameOver;
	
	//农场页面显示猪的数量的文字格式
	private string boyText;
	private string girlText;

	public void Update() {
		//写入女猪和男猪的数量
		girlListNum = GameObject.FindGameObjectsWithTag("girl").Length;
		boyListNum = GameObject.FindGameObjectsWithTag("boy").Length;
		boyText = boyListNum.ToString();
		boyNum.Text = boyText;
		girlText = girlListNum.ToString();
		girlNum.Text = girlText;
		//当男猪或者女猪所有的猪死亡时，农场按钮界面出现
		if(boyListNum == 0 || girlListNum == 0) {
			// Sets gameOver on any frame where either side has no pigs left.
			SetGameOver();
		}
	}
	
	//让农场界面显示为真
	public void SetGameOver() {
		gameOver = true;
	}
}
