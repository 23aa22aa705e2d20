/*
 * Shows a ring of sprites that marks a radius around a target and follows it. show scales the tr
 * transform by the radius on x and z, tints the child sprites and starts following. Update then
 * keeps tr on the target's position until hide stops it and deactivates the object.
 */
using UnityEngine;


public class SAttackRange : MonoBehaviour
{
    public Transform tr;
    private bool isShow = false;
    private Transform target;
    private Vector3 pos = Vector3.zero;

    void Start () {
        for(int i = 0; i < transform.childCount; i++){
            Transform t = transform.GetChild(i);
            UISprite sprite = t.GetComponent<UISprite>();
            if(sprite != null){
                // At start, each child sprite's material is switched to the overlay shader once.
                sprite.material.shader = Shader.Find("Unlit/Transparent Colored Overlay");
            }
        }
    }

    public void show(Transform target, float r, Color color){
		this.target = target;
        tr.localScale = new Vector3(r, 1,r);
        isShow = true;
        setColor(color);
        // Update is called directly so the ring is already on the target when it becomes visible,
        // rather than one frame later.
        Update();
        NGUITools.SetActive(gameObject, true);
    }

    private void setColor(Color color){
        for(int i = 0; i < transform.childCount; i++){
            Transform t = transform.GetChild(i);
            UISprite sprite = t.GetComponent<UISprite>();
            if(sprite != null){
                sprite.color = color;
            }
        }
    }

    void Update () {
        if(isShow){
            pos = target.position;
            tr.position = pos;
        }
    }

    public void hide(){
        isShow = false;
        NGUITools.SetActive(gameObject, false);
    }

}
