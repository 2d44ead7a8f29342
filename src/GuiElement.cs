/*
 * At start, rescales a GUITexture or GUIText from sizes authored for an 800 by 480 screen.
 */
using UnityEngine;

public class GuiElement : MonoBehaviour {

	private GUITexture gui;
	private float w;
	private float h;
	private float kW = 800;
	private float kH = 480;
	
	public enum TypeOfElement {squareTex, rectTex, text};
	public TypeOfElement type = TypeOfElement.rectTex;
	
	void Start () {
		
		gui = GetComponent<GUITexture>();
		
		switch (type) {
			
		case TypeOfElement.rectTex:
			// For example, a 100-wide inset on a 1600-wide screen becomes 200 wide, and the inset
			// is moved to the origin.
			w = Screen.width * gui.pixelInset.width / kW;
			h = Screen.height * gui.pixelInset.height / kH;
			gui.pixelInset = new Rect(0, 0, w, h);
			break;
			
		case TypeOfElement.squareTex:
			w = Screen.width * gui.pixelInset.width / kW;
			h = Screen.height * gui.pixelInset.height / kH;
			// Square elements use the scaled width for both sides and are centred on the anchor by
			// the negative half-width offset.
			gui.pixelInset = new Rect(-w/2, -w/2, w, w);
			break;
			
		case TypeOfElement.text:
			GUIText t1 = GetComponent<GUIText>();
			// Font size scales by screen width only.
			t1.fontSize = (int) (Screen.width * t1.fontSize / kW);
			break;
		
		}
	}
	
	
	
	void Update () {
	}
}
