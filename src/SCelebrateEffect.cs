/*
 * Plays a fireworks celebration. step2 starts two independent loops, each placing one firework at
 * a random spot and then re-arming itself. step1 only activates the base object and keeps both
 * loop fireworks hidden. hide cancels every pending Invoke, which ends both loops, and deactivates
 * the object.
 */
using UnityEngine;

public class SCelebrateEffect : MonoBehaviour {
    public static SCelebrateEffect self;
    public GameObject lihua01;
    public GameObject lihua02;
    public GameObject lihua03;
	public enum Type { step1, step2}
	public SCelebrateEffect() {
        self = this;
	}

	public static void play(Type type = Type.step2){
        NGUITools.SetActive(self.gameObject, true);
        if(type == Type.step2){
            self.showBomb1();
            self.showBomb2();
        }else{
            NGUITools.SetActive(self.lihua02, false);
            NGUITools.SetActive(self.lihua03, false);
        }
    }

    public void showBomb1(){
        // x and y are NextInt(-20, 20) divided by 10, which puts them within about ±2 in steps of
        // 0.1, at a fixed local depth of 19; the next burst is scheduled NextInt(17, 25)/10
        // seconds later.
        Vector3 pos = new Vector3(NumEx.NextInt(-20, 20)/10f, NumEx.NextInt(-20, 20)/10f, 19f);
        lihua02.transform.localPosition = pos;
        NGUITools.SetActive(lihua02, true);
        Invoke("showBomb1", NumEx.NextInt(17, 25)/10f);
    }
    public void showBomb2(){
        Vector3 pos = new Vector3(NumEx.NextInt(-20, 20)/10f, NumEx.NextInt(-20, 20)/10f, 19f);
        lihua03.transform.localPosition = pos;
        NGUITools.SetActive(lihua03, true);
        Invoke("showBomb2", NumEx.NextInt(17, 25)/10f);
    }

    public static void hide () {
        self.CancelInvoke();
        NGUITools.SetActive(self.gameObject, false);
    }


}
