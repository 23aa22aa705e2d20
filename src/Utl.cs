/*
 * Static helpers for a Unity game: per-frame touch or mouse stroke tracking, raycast picking,
 * route, ship and grid-line spawning from resource prefabs, bearing and eight-way direction math,
 * resource loading, caller-tagged logging, an offset-corrected clock, game mode switching, capped
 * sound playback, sprite sizing, device ids, string width and BIO2 byte conversions. Shared static
 * state includes the stroke list and flags, a clip cache with per-clip play counters, and the
 * clock offset. getTouchTrade must be called every frame to follow a stroke. adjustTime must run
 * before nowMS and now return corrected time. playSound's counters are released by finishPlaySound
 * once each clip's length has elapsed.
 */
using UnityEngine;
using System.Collections;
using JsonFx.Json;
using BIO;
using System.Collections.Generic;
using System.Text;
using System; 
using System.Xml.Serialization;

using System.IO;
using Ionic.Zip;
using ICSharpCode.SharpZipLib.GZip;
using System.Diagnostics;
using System.Reflection;
using BIO2;
using com.lia.util;
using System.Net.NetworkInformation;
using System.Net.Sockets;

public class Utl
{
  public Utl() { }

  /// <summary>
  /// On desktop this holds the mouse axis delta at press, not a screen position; drag frames
  /// compare their own delta against it.
  /// </summary>
  private static Vector2 beginpos;
  private static Vector2 endpos;
  /// <summary>
  /// Shared by getClickObjPosition, so it holds the hit from the most recent successful raycast.
  /// </summary>
  private static RaycastHit hitt;    
  /// <summary>
  /// Set once the current stroke has produced a move sample. The end callback fires only when it is
  /// true, so a tap with no movement reports nothing.
  /// </summary>
  private static bool ismoved = false;
   
  /// <summary>
  /// One static list serves every caller. getTouchTrade returns this same instance and clears it on
  /// the next press, so a caller that keeps the reference will see it emptied and refilled.
  /// </summary>
  private static ArrayList touchList = new ArrayList();

  //取得手指滑动轨迹
  //还有一个最后一次滑动结束
  public static ArrayList getTouchTrade(DelegateWithParam moveCallback, DelegateWithParam endCallback)
  {
      // Mobile players follow the first touch; every other platform falls back to the left mouse
      // button.
      if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
      {
          // Any frame with zero or several fingers is ignored entirely, so a second finger pauses
          // stroke collection without resetting it.
          if (Input.touchCount == 1)
          {
              if (Input.touches[0].phase == TouchPhase.Moved)
              {
                  touchList.Add(Input.touches[0].position);

                  if (null != moveCallback)
                  {
                      moveCallback(Input.touches[0].position);
                  }

                  ismoved = true;
              }

              // A new touch clears the previous stroke. Until then the list keeps the last
              // stroke's points, and endCallback receives that same list.
              if (Input.touches[0].phase == TouchPhase.Began)
              {
                  ismoved = false;
                  touchList.Clear();
              }
             
              if (Input.touches[0].phase == TouchPhase.Ended)
              {
                  if (ismoved)
                  {
                      if (null != endCallback)
                      {
                          endCallback(touchList);
                      }
                  }
              }
              if (Input.touches[0].phase == TouchPhase.Stationary)
              {
              }
          }
      }
      else
      {
          if (Input.GetMouseButtonDown(0))
          {
              // Mouse X and Mouse Y are per-frame movement deltas. Storing them here lets the
              // held-button branch detect motion in the same press frame.
              beginpos.x = Input.GetAxis("Mouse X");
              beginpos.y = Input.GetAxis("Mouse Y");
              ismoved = false;
              touchList.Clear();
          }
          else if (Input.GetMouseButtonUp(0))
          {
              if (ismoved)
              {
                  if (null != endCallback)
                  {
                      endCallback(touchList);
                  }
              }
          }
          // This also runs on the press frame, because GetMouseButton is true then too. Each held
          // frame whose delta differs from the press-frame delta appends the current mouse
          // position.
          if (Input.GetMouseButton(0))
          {
              endpos.x = Input.GetAxis("Mouse X");
              endpos.y = Input.GetAxis("Mouse Y");
              if (endpos != beginpos)
              {
                  ismoved = true;
                  touchList.Add(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

                  if (null != moveCallback)
                  {
                      moveCallback(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                  }
              }
          }
      }
      return touchList;
  }

  //取得触击屏幕位置
  public static Vector3 getClickObjPosition(Camera ca, Vector2 screenClickPoint)
  {
    // A ray that hits no collider returns Vector3.zero, so callers cannot tell a miss apart from a
    // hit at the world origin.
    Vector3 ret = Vector3.zero;
    Vector2 pos = screenClickPoint;
    Ray ray = ca.ScreenPointToRay(pos);

    if (Physics.Raycast(ray, out hitt))
    {
      ret = hitt.point;
    }            
    return ret;
  }

  //手指轨迹转换为路线
  static Vector3 kXAxis = new Vector3(1.0f, 0.0f, 0.0f);
  /// <summary>
  /// drawGrid lays rows along X and steps them along Z, so the grid lies on the horizontal plane.
  /// </summary>
  static Vector3 kZAxis = new Vector3(0.0f, 0.0f, 1.0f);
  
  /// <summary>
  /// Every element of vlist must be a boxed Vector3; the unboxing cast throws on anything else. a
  /// becomes targetAlpha and isTradeNodes becomes mIsHadTrade.
  /// </summary>
  public static MyTradeRoute createTradeRoute(ArrayList vlist, float a, bool isTradeNodes = false)
  {
    GameObject oj = UnityEngine.Object.Instantiate(Resources.Load("prefab/tradeToute", typeof(GameObject))) as GameObject;

    MyTradeRoute route = oj.GetComponent<MyTradeRoute>();
    // The prefab's node list is cleared before filling, so only the given points make up the
    // route.
    route.KeyTradeRouteNodes.Clear();

    for (int i = 0; i < vlist.Count; i++)
    {
      route.KeyTradeRouteNodes.Add((Vector3)vlist[i]);
    }
 
    // Called only after all nodes are in place, so the route component sees the complete list.
    route.resetKeyTradeRouteNodes();
    route.targetAlpha = a;

    route.mIsHadTrade = isTradeNodes;


    return route;
  }

  public static void appendTradeRoute(MyTradeRoute route, Vector3 node)
  {
    // A null route is ignored silently instead of throwing.
    if (null == route)
    {
      return;
    }

    route.appendKeyTradeRouteNodes(node);
  }

  public static MyTradeShip createTradeShip(float speed, float finishPercent, MyTradeRoute route)
  {
    GameObject oj = UnityEngine.Object.Instantiate(Resources.Load("prefab/tradeShip", typeof(GameObject))) as GameObject;
    oj.transform.localScale = Vector3.one;

    MyTradeShip ship = oj.GetComponent<MyTradeShip>();
    // The route, speed and finish percent are all assigned before tradePlay, so the ship has its
    // settings when playback starts.
    ship.tradeRouteMain = route;

    ship.maxSpeed = speed;
    ship.finishPercent = finishPercent;

    ship.tradePlay();

    return ship;
  }
  
  /// <summary>
  /// Takes channels on a 0–255 scale with alpha fixed at 255 (opaque). For example, newColor(255,
  /// 128, 0) gives roughly (1, 0.502, 0, 1).
  /// </summary>
  public static Color newColor(float r,float g,float b)
  {
   float a = 255;

   return newColor(r,g,b,a);
  }
  
  public static Color newColor(float r, float g, float b, float a)
  {
   return new Color(r/255.0f,g/255.0f,b/255.0f,a/255.0f);
  }


/// <summary>
/// Draws numRows+1 lines along X and numCols+1 lines along Z, all raised by h. For example, 2 rows,
/// 3 columns and cellSize 1 give 3 lines of length 3 and 4 lines of length 2. All 7 renderers are
/// parented under gridRoot and returned.
/// </summary>
public static ArrayList drawGrid(Vector3 origin, int numRows, int numCols, float cellSize, Color color, Transform gridRoot, float h)
{
    ArrayList bgLines = new ArrayList();

    float width = (float)numCols * cellSize;
    float height = (float)numRows * cellSize;

    for (int r = 0; r < numRows + 1; ++r)
    {
        Vector3 startPos = origin + ((float)r * cellSize * kZAxis) + (Vector3.up * h);
        Vector3 endPos = startPos + (width * kXAxis);

        LineRenderer line = drawLine(startPos, endPos, color);
        bgLines.Add(line);
        line.transform.parent = gridRoot;
    }

    for (int c = 0; c < numCols + 1; ++c)
    {
        Vector3 startPos = origin + ((float)c * cellSize * kXAxis) + (Vector3.up * h);
        Vector3 endPos = startPos + (height * kZAxis);
        LineRenderer line = drawLine(startPos, endPos, color);
        bgLines.Add(line);
        line.transform.parent = gridRoot;
    }

    return bgLines;
}

  public static LineRenderer drawLine(Vector3 startPos, Vector3 endPos, Color color)
  {
    LineRenderer line = UnityEngine.Object.Instantiate(Resources.Load("prefab/scene/prefLine", typeof(LineRenderer))) as LineRenderer;

    line.SetColors(color, color);
    line.SetPosition(0, startPos);
    line.SetPosition(1, endPos);

    return line;
  }

    /// <summary>
    /// The angle is in degrees, clockwise from +Y, because sin drives x and cos drives y. For
    /// example, center (0,0), r 2 and angle 90 give about (2, 0).
    /// </summary>
    public static Vector2 calculateVector(Vector2 center, float r, float angle)
    {
        float renfen = angle * Mathf.PI / 180;

        Vector2 offset = new Vector2(r * Mathf.Sin(renfen), r * Mathf.Cos(renfen));
        return (center + offset);
    }

    /// <summary>
    /// Returns a bearing in degrees: 0 toward +Y, 90 toward +X, increasing clockwise up to 360. It
    /// returns -1 when both axis gaps are under 0.01.
    /// </summary>
    public static float calculateAngle(Vector2 fromPos, Vector2 toPos)
    {
        float xxx = 0;
        // a is the vertical leg |dy|, b is the horizontal leg |dx| and c is the straight distance.
        // The law of cosines then gives the angle between the vertical and the line.
        float a = Vector2.Distance(fromPos, new Vector2(fromPos.x, toPos.y));
        float b = Vector2.Distance(new Vector2(fromPos.x, toPos.y), toPos);
        float c = Vector2.Distance(toPos, fromPos);
        // For (0,0) to (1,1): a=1, b=1 and c≈1.414, so d=(1+2-1)/2.828≈0.707 and the angle is 45°.
        float d = (a * a + c * c - b * b) / (2 * a * c);

        float tt = Mathf.Acos(d);
        float jjj = tt * 180 / Mathf.PI;

        xxx = jjj;

        // A zero vertical leg or a zero length makes d undefined, so the raw angle is replaced
        // with 0 before the case checks below.
        if (a * c == 0)
        {
            xxx = 0;
        }

        // Near-axis moves, within 0.01 on one axis, snap to exact 0, 90, 180 or 270 before the
        // quadrant cases are tried.
        if (Mathf.Abs(toPos.x - fromPos.x) < 0.01f && Mathf.Abs(toPos.y - fromPos.y) < 0.01f)
        {
            xxx = -1;//stay
        }
        else if (Mathf.Abs(toPos.x - fromPos.x) < 0.01f && Mathf.Abs(toPos.y - fromPos.y) > 0.01f && toPos.y > fromPos.y)
        {
            xxx = 0; //forward
        }
        else if (Mathf.Abs(toPos.x - fromPos.x) < 0.01f && Mathf.Abs(toPos.y - fromPos.y) > 0.01f && toPos.y < fromPos.y)
        {
            xxx = 180; //back
        }
        else if (Mathf.Abs(toPos.x - fromPos.x) > 0.01f && toPos.x > fromPos.x && Mathf.Abs(toPos.y - fromPos.y) < 0.01f)
        {
            xxx = 90; //right
        }
        else if (Mathf.Abs(toPos.x - fromPos.x) > 0.01f && toPos.x < fromPos.x && Mathf.Abs(toPos.y - fromPos.y) < 0.01f)
        {
            xxx = 270;
        }
        else if (toPos.x > fromPos.x && toPos.y > fromPos.y)
        {
            xxx = jjj;
        }
        else if (toPos.x > fromPos.x && toPos.y < fromPos.y)
        {
            // The raw angle is always measured from the vertical, so each quadrant maps it to a
            // clockwise bearing. For example, 45° becomes 135 for (1,-1), 315 for (-1,1) and 225
            // for (-1,-1).
            xxx = 180 - jjj;
        }
        else if (toPos.x < fromPos.x && toPos.y > fromPos.y)
        {
            xxx = 360 - jjj;
        }
        else if (toPos.x < fromPos.x && toPos.y < fromPos.y)
        {
            xxx = 180 + jjj;
        }

        return xxx;
    }

    public enum Direction
    {
        stay = 0,
        forward,
        back,
        left,
        right,
        leftForward,
        leftBack,
        rightForward,
        rightBack
    }

    /// <summary>
    /// Splits calculateAngle's bearing into 45° sectors with edges at 27.5, 72.5, 117.5 and so on.
    /// For example, 135 falls in (117.5, 162.5] and gives rightBack.
    /// </summary>
    public static Direction getMoveDirection(Vector2 from, Vector2 to)
    {
        float dfrom0_to90 = calculateAngle(from, to);
        if (dfrom0_to90 < 0)
        {
            return Direction.stay;
        }

        // Forward is tested first, so bearings from 332.5 to 342.5 count as forward even though
        // they also fall in leftForward's range.
        if (dfrom0_to90 <= 27.5f 
            || Mathf.Abs(dfrom0_to90 - 360) <= 27.5f)
        {
            return Direction.forward;
        }
        if (dfrom0_to90 > 27.5f && dfrom0_to90 <= 72.5f)
        {
            return Direction.rightForward;
        }
        if (dfrom0_to90 > 72.5f && dfrom0_to90 <= 117.5f)
        {
            return Direction.right;
        }
        if (dfrom0_to90 > 117.5f && dfrom0_to90 <= 162.5f)
        {
            return Direction.rightBack;
        }

        if (dfrom0_to90 > 162.5f && dfrom0_to90 <= 207.5f)
        {
            return Direction.back;
        }
        if (dfrom0_to90 > 207.5f && dfrom0_to90 <= 252.5f)
        {
            return Direction.leftBack;
        }
        if (dfrom0_to90 > 252.5f && dfrom0_to90 <= 297.5f)
        {
            return Direction.left;
        }
        if (dfrom0_to90 > 297.5f && dfrom0_to90 <= 342.5f)
        {
            return Direction.leftForward;
        }

        // Reached only by a bearing between 27.5 and 342.5 that matches no sector edge, since
        // every normal value is caught above.
        return Direction.stay;
    }

  /// <summary>
  /// Joins the file name to Unity's persistent data folder with a forward slash.
  /// </summary>
  public static string dataPath(string fileName)
  { //返回存储目录
    string dataPath = Application.persistentDataPath + "/" + fileName;

    return dataPath;
  }

  // 获取国际化文本
  public static string getLocString(string key)
  {
      return Localization.instance.Get(key);
  }

  //将trsf直接旋转到朝向dir的方向
  public static void RotateTowards(Transform trsf, Vector3 dir)
  {
      // The starting rotation is read but then overwritten. The transform snaps straight to
      // LookRotation(dir) with world up, with no turning over time.
      Quaternion rotation = trsf.rotation;
      Quaternion destination = Quaternion.LookRotation(dir);
      Vector3 eulerAngles = destination.eulerAngles;
      rotation = Quaternion.Euler(eulerAngles);
      trsf.rotation = rotation;
  }

  public static void PlaySoundWithCallback(MonoBehaviour go, AudioClip clip, float volume, DelegateWithParam callback)
  {
      NGUITools.PlaySound(clip, volume);
      // The coroutine runs on go, so the callback depends on go staying active and alive. It fires
      // clip.length seconds later and receives the clip.
      go.StartCoroutine(DelayedCallback(clip, clip.length, callback));
  }

  static IEnumerator DelayedCallback(AudioClip clip, float time, DelegateWithParam callback)
  {
      yield return new WaitForSeconds(time);
      
      callback(clip);
  }

  /// <summary>
  /// Counts current plays per clip name. playSound raises a count and finishPlaySound lowers it.
  /// </summary>
  static Hashtable playSoundCount = new Hashtable();
  /// <summary>
  /// Caches loaded clips by resource path, shared by effects and music.
  /// </summary>
  static Hashtable soudMap = new Hashtable();

  public static GameObject cloneRes(string path)
  {
    try
    {
      // A missing path makes Instantiate throw on null, which is caught and logged together with
      // the path, and null is returned.
      return UnityEngine.Object.Instantiate(Resources.Load(path)) as GameObject;
    }
    catch (System.Exception e)
    {
      UnityEngine.Debug.Log(e + "path==" + path);
      return null;
    }
  }

  public static System.Object loadRes(string path) {
      try
      {
          // Returns null when nothing is found at the path. Exceptions are logged and also return
          // null.
          return Resources.Load(path, typeof(System.Object));
      }
      catch (System.Exception e)
      {
          UnityEngine.Debug.Log(e);
          return null;
      }

  }

  public static GameObject loadGobj(string path)
  {
    try
    {
      // The as cast also gives null when the asset at the path is not a GameObject.
      return Resources.Load(path, typeof(GameObject)) as GameObject;
    }
    catch (System.Exception e)
    {
      UnityEngine.Debug.Log(e);
      return null;
    }
  }

  public static void log(string msg)
  {
    StackTrace trace = new StackTrace();
    // Frame 1 is the method that called log. File name and line come from debug symbols, so
    // without them they print empty and 0.
    StackFrame frame = trace.GetFrame(1);
    string fileName = "File:" + frame.GetFileName() + " M[" + frame.GetMethod().Name + "] L(" + frame.GetFileLineNumber() + ")";

    UnityEngine.Debug.Log(msg + "=>" + fileName);
  }

  public static string logMsg()
  {
    StackTrace trace = new StackTrace();
    StackFrame frame = trace.GetFrame(1);
    string fileName = "File:" + frame.GetFileName() + " M[" + frame.GetMethod().Name + "] L(" + frame.GetFileLineNumber() + ")";
    return fileName;
  }

  /// <summary>
  /// Returns only the caller's method name, for the same frame as log.
  /// </summary>
  public static string __F() {
      StackTrace trace = new StackTrace();
      StackFrame frame = trace.GetFrame(1);

      return frame.GetMethod().Name;
  }
  
  /// <summary>
  /// Collects values stored under the int keys 0, 1, 2 and so on, in key order, and skips missing
  /// indices. For example, {0:a, 2:b} gives [a, b]. Keys that are not boxed ints, or are 99999 or
  /// above, are never found.
  /// </summary>
  public static ArrayList sortMapValByKey(Hashtable map)
  {
    if (null == map)
    {
      return null;
    }

    ArrayList rslt = new ArrayList();

    int index = 0;
    int size = map.Count;
    int count = 0;

    for (; index < 99999; ++index)
    {
      // The scan stops once it has found as many values as the map holds, so sparse low keys end
      // it early.
      if (count >= size)
      {
        break;
      }

      object ret = map[index];
      if (null != ret)
      {
        rslt.Add(ret);
        ++count;
      }
    }

    return rslt;
  }

  /// <summary>
  /// standardTime is milliseconds since the Unix epoch. The stored offset is that minus local UTC
  /// milliseconds, so a server running 1000 ms ahead gives an offset of 1000.
  /// </summary>
  public static void adjustTime(long standardTime)
  {
      timeOffset = standardTime - (System.DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0).Ticks) / 10000;
  }

  /// <summary>
  /// Read by nowMS. It stays 0 until adjustTime runs, and then corrected time equals local UTC.
  /// </summary>
  public static long timeOffset = 0;

  public static DateTime now()
  {
      // Builds a UTC DateTime from the corrected millisecond count.
      DateTime t = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(nowMS());

      return t;
  }

  public static long nowMS()
  {
      // Adds the server offset to the local UTC clock and converts ticks (100 ns each) to
      // milliseconds since the Unix epoch.
      return (System.DateTime.UtcNow.AddMilliseconds(timeOffset).Ticks - new DateTime(1970, 1, 1, 0, 0, 0).Ticks) / 10000;
  }

  /// <summary>
  /// 返回标准UTC时间
  /// </summary>
  /// <returns></returns>
  public static DateTime DataStandardTime()
  {
    // 定义国家授时中心的服务器群（13套设备）
    string[,] NTPServers = new String[14, 2];
    // The loop visits only the indices in this array, in this order.
    int[] RandomSN = new int[13] { 3, 2, 4, 8, 9, 6, 11, 5, 10, 0, 1, 7, 12 };  // 自动排序
    NTPServers[0, 0] = "time-a.nist.gov";//美国马里兰州哥的斯堡NIST公共时间服务器
    NTPServers[0, 1] = "129.6.15.28";
    NTPServers[1, 0] = "time-b.nist.gov";//美国马里兰州哥的斯堡NIST公共时间服务器
    NTPServers[1, 1] = "129.6.15.29";
    NTPServers[2, 0] = "time-a.timefreq.bldrdoc.gov";//美国科罗拉多州rdoc.gov系统时间服务器
    NTPServers[2, 1] = "132.163.4.101";
    NTPServers[3, 0] = "time-b.timefreq.bldrdoc.gov";//美国科罗拉多州rdoc.gov系统时间服务器
    NTPServers[3, 1] = "132.163.4.102";
    NTPServers[4, 0] = "time-c.timefreq.bldrdoc.gov";//美国科罗拉多州rdoc.gov系统时间服务器
    NTPServers[4, 1] = "132.163.4.103";
    NTPServers[5, 0] = "utcnist.colorado.edu";//美国科罗拉多州北科罗拉多大学
    NTPServers[5, 1] = "128.138.140.44";
    NTPServers[6, 0] = "time.nist.gov";//美国马里兰州哥的斯堡NIST公共时间服务器
    NTPServers[6, 1] = "192.43.244.18";
    NTPServers[7, 0] = "time-nw.nist.gov";//美国马里兰州哥的斯堡NIST公共时间服务器（僵尸主机? Microsoft Time Server)
    NTPServers[7, 1] = "131.107.1.10";
    NTPServers[8, 0] = "nist1.symmetricom.com";//美国科罗拉多州明那波斯time.symmentricom
    NTPServers[8, 1] = "69.25.96.13";
    NTPServers[9, 0] = "nist1-dc.glassey.com";//美国华盛顿Abovenet通讯
    NTPServers[9, 1] = "216.200.93.8";
    NTPServers[10, 0] = "nist1-ny.glassey.com";//美国纽约市Abovenet通讯
    NTPServers[10, 1] = "208.184.49.9";
    NTPServers[11, 0] = "nist1-sj.glassey.com";//美国加利弗尼亚州圣何塞Abovenet通讯
    NTPServers[11, 1] = "207.126.98.204";
    NTPServers[12, 0] = "nist1.aol-ca.truetime.com";//美国德州奥斯汀True Time
    NTPServers[12, 1] = "207.200.81.113";
    NTPServers[13, 0] = "nist1.aol-va.truetime.com";//美国维吉尼亚州Reston True Time
    NTPServers[13, 1] = "64.236.96.53";

    //遍历NTP服务器群，获取网络标准时间 
    int iPort = 13;
    string strServer;//NIST Internet 时间服务器
    Byte[] ReceiveBytes = new Byte[1024];//接收数据
    int intByte = 0;
    TcpClient tcpClient;

    for (int i = 0; i < 13; i++)
    {
      strServer = NTPServers[RandomSN[i], 1];//按照设定的服务器队列，从第一个开始读取标准时间
      tcpClient = new TcpClient();
      // Connect has no timeout set here, so each unreachable server blocks the caller until the
      // socket gives up before the next server is tried.
      try
      {
        // 连接国家授时中心服务器
        tcpClient.Connect(strServer, iPort);
        // 读取返回数据
        NetworkStream networkStream = tcpClient.GetStream();

        // A single Read takes whatever the first packet holds, up to 1024 bytes.
        intByte = networkStream.Read(ReceiveBytes, 0, ReceiveBytes.Length);
        tcpClient.Close();
        String[] Info = System.Text.Encoding.ASCII.GetString(ReceiveBytes, 0, intByte).Split(new Char[] { ' ' });
        // The reply is split on spaces. Fields 1 and 2 are read as date and time, and fewer than
        // three fields moves on to the next server.
        if (Info.Length >= 3)
        {
          DateTime standardTime = new DateTime();

          // 修正DateTime.Parse对服务器返回时间的误读
          standardTime = System.DateTime.Parse(Info[1] + " " + Info[2]);
          // 国际化实际执行代码，加入时差调整值
          standardTime = standardTime.AddHours(8);    // 当前时间基础时区调整
          // The result is the parsed time plus a fixed 8 hours, not a UTC value.
          return standardTime;    // 返回数值，终止循环
        }
      }
      catch (System.Exception)
      {
      }
      finally
      {
        tcpClient.Close();
      }
    }
    // 不能连接到授时服务器，使用本机时间
    return System.DateTime.Now;
  }
  #region 游戏模式切换
  /// <summary>
  /// 切换游戏模式
  /// </summary>
  /// <param name="mode"></param>
  public static void chgGameMode(GameMode mode)
  {
    // Switching to the current mode does nothing, so teardown never runs without a matching setup.
    if (mode == GlVar.gameMode)
    {
      return;
    }

    // First tears down the outgoing mode: normal hides the main camera and cleans the island, and
    // explore hides the explore player and clears golds.
    switch (GlVar.gameMode)
    {
      case GameMode.normal:
        NGUITools.SetActive(Cfg.self.s_MainCamera.gameObject, false);
        SIsland.self.clean();
        break;
      case GameMode.explore:
        NGUITools.SetActive(SExplorePlayer.self.gameObject, false);
        ExpUtl.cleanGolds();
        break;
    }

    // Must be updated between the two switches, because the second switch reads it to choose the
    // setup branch.
    GlVar.gameMode = mode;

    switch (GlVar.gameMode)
    {
      // Modes other than normal and explore match no case, so they get no teardown or setup.
      case GameMode.normal:
      
       RenderSettings.fog = false;
       RenderSettings.skybox = null;
       NGUITools.SetActive(Cfg.self.s_MainCamera.gameObject, true);
       NGUITools.SetActive(Cfg.self.s_IslandTerrain, true);
        Cfg.self.s_water.keepUnderCamera = false;
        // Normal mode keeps the water fixed at a set local position, while explore mode lets it
        // follow under the camera.
        Cfg.self.s_water.transform.localPosition = new Vector3(15, 0, 15);
        break;
      case GameMode.explore:
        RenderSettings.fog = true;
        RenderSettings.skybox = Cfg.self.s_skybox;

        NGUITools.SetActive(SExplorePlayer.self.gameObject, true);
        NGUITools.SetActive(Cfg.self.s_IslandTerrain, false);
        Cfg.self.s_water.keepUnderCamera = true;
        SIsland.self.initOutside();
        break;
    }
  }
  #endregion

  #region 播放音乐和音效
  /// <summary>
  /// 播放音效
  /// </summary>
  /// <param name="soundPath"></param>
  /// <param name="volume"></param>
  public static void playSound(string soundPath, float volume, int maxTimes = 1)
  {
      // The effect sound switch is checked before anything is loaded, so disabled effects never
      // fill the cache.
      if (!DBPrefs.getSoundEffSwitch())
      {
          return;
      }

      if (!string.IsNullOrEmpty(soundPath))
      {
          lock (soudMap)
          {
              AudioClip aud = (AudioClip)soudMap[soundPath];
              if (aud == null)
              {
                  // A failed load caches null, which counts as missing, so the load is tried again
                  // on the next call.
                  aud = Resources.Load(soundPath, typeof(AudioClip)) as AudioClip;

                  soudMap[soundPath] = aud;
              }
              if (aud != null)
              {
                  // maxTimes caps overlapping plays of the same clip. With the default 1, a second
                  // call while the clip is still playing is skipped. Counts are kept by clip name,
                  // so different paths whose clips share a name also share one cap.
                  if (playSoundCount[aud.name] == null || (int)playSoundCount[aud.name] < maxTimes)
                  {
                      playSoundCount[aud.name] = (playSoundCount[aud.name] == null ? 1 : ((int)playSoundCount[aud.name]) + 1);

                      // Every effect coroutine runs on Main.self, and its callback lowers the
                      // count after the clip's length.
                      Utl.PlaySoundWithCallback(Main.self, aud, volume, finishPlaySound);
                  }
              }
          }
      }
  }

  static void finishPlaySound(System.Object obj)
  {
      AudioClip nAudio = (AudioClip)obj;
      if (nAudio != null)
      {
          // Lowers the count and clamps it at 0, so a missing or already zero entry stays 0.
          playSoundCount[nAudio.name] = (playSoundCount[nAudio.name] == null ? 0 : (int)playSoundCount[nAudio.name]) - 1;
          playSoundCount[nAudio.name] = ((int)playSoundCount[nAudio.name] < 0 ? 0 : playSoundCount[nAudio.name]);
      }
  }

  /// <summary>
  /// 播放音乐
  /// </summary>
  /// <param name="soundPath"></param>
  public static void playBackSound(string soundPath)
  {
      if (!DBPrefs.getMusicSwitch())
      {
          return;
      }

      if (string.IsNullOrEmpty(soundPath))
      {
          return;
      }

      // The current music stops before the new clip loads, so a path that fails to load leaves the
      // camera silent.
      Cfg.self.s_MainCamera.audio.Stop();

      AudioClip aud = (AudioClip)soudMap[soundPath];
      if (aud == null)
      {
          aud = Resources.Load(soundPath, typeof(AudioClip)) as AudioClip;

          soudMap[soundPath] = aud;
      }
      if (aud != null)
      {
          // Music plays from the main camera's single AudioSource, so each call replaces the
          // previous track.
          Cfg.self.s_MainCamera.audio.clip = aud;

          Cfg.self.s_MainCamera.audio.Play();
      }
  }
  #endregion


  public static void setSpriteFit(UISprite sprite, string sprName)
  {
    sprite.spriteName = sprName;
    // An unknown sprite name leaves the scale unchanged after the name has been set.
    if (null == sprite.sprite)
    {
      return;
    }
    
    Vector3 txtSize = Vector3.one;
    txtSize.x = sprite.sprite.outer.width;
    txtSize.y = sprite.sprite.outer.height;

    // The transform's scale is set to the sprite's outer size, so scale acts as size here.
    sprite.transform.localScale = txtSize;
  }



  public static void setSpriteFit(UISprite sprite, string sprName, float maxSize)
  {
    sprite.spriteName = sprName;
    if (null == sprite.sprite)
    {
      return;
    }
    
    Vector3 txtSize = Vector3.one;
    txtSize.x = sprite.sprite.outer.width;
    txtSize.y = sprite.sprite.outer.height;
    // The longer side is capped at maxSize. For example, 200x100 with maxSize 50 gives a factor of
    // 0.25 and a scale of (50, 25, 0.25); z scales as well.
    float size = txtSize.x > txtSize.y ? txtSize.x : txtSize.y;
    float factor = 1.0f;
    if (size > maxSize)
    {
      factor = maxSize / size;
    }

    sprite.transform.localScale = txtSize * factor;
  }


  /// <summary>
  /// 生成游戏协议的UUID码
  /// </summary>
  /// <returns></returns>
  public static string uuid()
  {
      // Mobile players use Unity's device identifier, and every other platform uses the first
      // non-empty MAC address.
      if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
      {
          return SystemInfo.deviceUniqueIdentifier;
      }
      else
      {
          return GetMacAddress();
      }
  }

  public static string uid()
  {
      // The platform uid wins when it is set; otherwise the device id is used.
      string pUid = GlVar.platformUid;

      if (string.IsNullOrEmpty(pUid))
      {
          pUid = Utl.uuid();
      }

      // Passes "uc", "_" and the id to the PStr chain in that order.
      return PStr.begin().a("uc").a("_").a(pUid).end();
  }

  /// <summary>
  /// 取得IP地址
  /// </summary>
  public static void getIPAddress()
  {
      // Only logs each unicast address with its interface status and returns nothing.
      System.Net.NetworkInformation.NetworkInterface[] adaps = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

      foreach (System.Net.NetworkInformation.NetworkInterface nw in adaps)
      {
          var ipProp = nw.GetIPProperties();

          foreach (var addr in ipProp.UnicastAddresses)
          {
              UnityEngine.Debug.Log(addr.Address.ToString() + "|" + nw.OperationalStatus.ToString());

              // 休眠状态的网卡另外输出其描述
              if (nw.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Dormant)
              {
                  UnityEngine.Debug.Log(addr.Address.ToString() + "|" + nw.Description.ToString());
              }
          }
      }
  }

  //取得MAC地址
  public static string GetMacAddress()
  {
      string macAddress = string.Empty;
      System.Net.NetworkInformation.NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
      int count = 0;
      foreach (System.Net.NetworkInformation.NetworkInterface adapter in nics)
      {
          System.Net.NetworkInformation.PhysicalAddress address = adapter.GetPhysicalAddress();
          // Interfaces are checked in enumeration order and the first non-empty hardware address
          // is returned, as hex digits with no separators.
          if (address.ToString() != string.Empty)
          {
              macAddress = address.ToString();
              return macAddress;
          }
      }

      // With no usable interface the fixed string "00" is returned.
      return "00";
  }

  // 获取显示宽度（多字节字符计为2）
  public static int getStringLen(string str) {
      int count = 0;
      char oneChar;
      foreach (char c in str)
      {
          oneChar = c;
          byte[] asciiByteArray = Encoding.GetEncoding("utf-8").GetBytes(oneChar.ToString());
          // Each UTF-16 unit is encoded alone, so each half of a surrogate pair counts 2 by
          // itself.
          count +=  (asciiByteArray.Length >= 2 ?  2 : 1);
      }
      return count;
  }

  // 总字节长度
  public static int getStringLen2(string str)
  {
      int count = 0;
      char oneChar;
      foreach (char c in str)
      {
          oneChar = c;
          byte[] asciiByteArray = Encoding.GetEncoding("utf-8").GetBytes(oneChar.ToString());
          count += asciiByteArray.Length;
      }
      return count;
  }

  /// <summary>
  /// 替换str:oldVals -> newVals
  /// </summary>
  /// <param name="str"></param>
  /// <param name="oldVals"></param>
  /// <param name="newVals"></param>
  /// <returns></returns>
  public static string StrReplace(string str, string[] oldVals, string[] newVals) {
      // Both null and empty input give an empty string.
      if (string.IsNullOrEmpty(str)) {
          return string.Empty;
      }

      string newStr = str;
      int oldValsLen = oldVals.Length;
      int newValsLen = newVals.Length;
      int i = 0;
      // Replacements run in array order, so text produced by an earlier pair can be matched by a
      // later one.
      for (i = 0; i < oldValsLen; ++i) {
          if (i + 1 > newValsLen) {
              break;
          }
          newStr = newStr.Replace(oldVals[i], newVals[i]);
      }

      // Any newVals without a matching oldVals entry are appended. For example, "a-b" with ["-"]
      // and ["+","!"] gives "a+b!". Extra oldVals entries are ignored.
      for (; i < newValsLen; ++i) {
          newStr += newVals[i];
      }
      return newStr;
  }

    // byte[] int 互転
    public static int bio2Int(byte[] buff) {
        // Null input and any decode error both return 0, so callers cannot tell them apart from an
        // encoded zero.
        if (buff == null) {
            return 0;
        }

        MemoryStream ms = null;

        try {
            if (buff == null) {
                return 0;
            }

            ms = new MemoryStream();
            ms.Position = 0;
            ms.Write(buff, 0, buff.Length);

            ms.Position = 0;

            // The buffer is copied into a stream rewound to the start, and then BIO2's int reader
            // decodes from its first byte.
            int ret = BIO2.B2InputStream.readInt(ms);
            ms.Position = 0;

          
            return ret;
            }
        catch (System.Exception e) {
            UnityEngine.Debug.LogError(e);
            return 0;
      }
    }

    /// <summary>
    /// Encodes through BIO2's int writer. If anything fails the error is logged and an empty array
    /// is returned.
    /// </summary>
    public static byte[] int2Bio(int v) {
        MemoryStream ms = null;

        try {
            ms = new MemoryStream();
            ms.Position = 0;
            BIO2.B2OutputStream.writeInt(ms, v);
            byte[] ret = ms.ToArray();
            byte[] retBuff = new byte[ret.Length];
            ret.CopyTo(retBuff, 0);
            ms.Position = 0;

            return retBuff;
        }
        catch (System.Exception e) {
            UnityEngine.Debug.LogError(e);
            return new byte[0];
        }
    }


    // 字节转换为long
    public static long bio2Long(byte[] buff) {
        if (buff == null) {
            return 0;
        }

        MemoryStream ms = null;

        try {
            if (buff == null) {
                return 0;
            }

            ms = new MemoryStream();
            ms.Position = 0;
            ms.Write(buff, 0, buff.Length);

            ms.Position = 0;

            // Decoded with the generic object reader. Unboxing to long succeeds only if the
            // decoded object is exactly a boxed long; anything else throws, is logged, and gives
            // 0.
            long ret = (long)BIO2.B2InputStream.readObject(ms);
            ms.Position = 0;


            return ret;
        }
        catch (System.Exception e) {
            UnityEngine.Debug.LogError(e);
            return 0;
        }
    }

    /// <summary>
    /// Written with BIO2's long writer, while bio2Long reads back with readObject.
    /// </summary>
    public static byte[] Long2Bio(long v) {
        MemoryStream ms = null;

        try {
            ms = new MemoryStream();
            ms.Position = 0;
            BIO2.B2OutputStream.writeLong(ms, v);
            byte[] ret = ms.ToArray();
            byte[] retBuff = new byte[ret.Length];
            ret.CopyTo(retBuff, 0);
            ms.Position = 0;

            return retBuff;
        }
        catch (System.Exception e) {
            UnityEngine.Debug.LogError(e);
            return new byte[0];
        }
    }


    // 字节转换为double
    public static double bio2Double(byte[] buff) {
        if (buff == null) {
            return 0;
        }

        MemoryStream ms = null;

        try {
            if (buff == null) {
                return 0;
            }

            ms = new MemoryStream();
            ms.Position = 0;
            ms.Write(buff, 0, buff.Length);

            ms.Position = 0;

            // The same exact-type unboxing rule applies: only a boxed double decodes. Any other
            // result is logged and 0 is returned.
            double ret = (double)BIO2.B2InputStream.readObject(ms);
            ms.Position = 0;


            return ret;
        }
        catch (System.Exception e) {
            UnityEngine.Debug.LogError(e);
            return 0;
        }
    }

    /// <summary>
    /// Encodes through BIO2's double writer, and an empty array is returned on failure.
    /// </summary>
    public static byte[] Double2Bio(double v) {
        try {
            MemoryStream ms = new MemoryStream();
            ms.Position = 0;
            BIO2.B2OutputStream.writeDouble(ms, v);
            byte[] ret = ms.ToArray();
            byte[] retBuff = new byte[ret.Length];
            ret.CopyTo(retBuff, 0);
            ms.Position = 0;

            return retBuff;
        }
        catch (System.Exception e) {
            UnityEngine.Debug.LogError(e);
            return new byte[0];
        }
    }
}
