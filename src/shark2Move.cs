/*
 * Sweeps the object horizontally at 7 units/s, at the player's height + 0.7, and deactivates it
 * after 3.6 s, about 25 units of travel. Each enable starts from the opposite side, x = 12.89 then
 * -12.89, flipping scale and direction.
 */
using UnityEngine;

public class shark2Move : MonoBehaviour
{
    public float moveSpeed = 7;
    public float posX = 12.89f;
    public float loopTime;
    

    // Start is called before the first frame update
    void Start()
    {
        moveSpeed = -7;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameFunction.Instance.gameStatus == GameFunction.GameStatus.isPlaying)
        {
            loopTime += Time.deltaTime;
            transform.position += new Vector3(moveSpeed * Time.deltaTime, 0, 0);
            if (loopTime > 3.6f)
            {
                this.gameObject.SetActive(false);
            }
        }
       

    }

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the initial 7 is negated to -7
    /// here, which matches the value Start then sets.
    /// </summary>
    private void OnEnable()
    {
        transform.position = new Vector3(posX, MolaControl.Instance.transform.position.y + 0.7f, 0);
        transform.localScale = new Vector3(transform.localScale.x * (-1), transform.localScale.y, transform.localScale.z);
        moveSpeed *= -1;
        posX *= -1;
        loopTime = 0;

    }
}
