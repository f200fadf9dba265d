/*
 * Holds the whole state of a ball-chain shooting game as a Unity MonoBehaviour and drives it frame
 * by frame. Start prepares shared game data and registers this object in ZumaGameData.gamePlay. It
 * then instantiates the background and frog objects and calls StartPara, which resets every tuning
 * field, builds the spatial grid and sets up level 1, before initShoot runs. Each Update lets the
 * gui update, then advances the chain and the flying shot, but only while their flags are set and
 * the game is not paused.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zuma
{
	public partial class  ZumaZumaGamePlay : MonoBehaviour
	{
		public GameObject  objData;
		public GameObject  gameObjectBaseData;
		public ZumaGamePlayGui gui;
		public float deltaTime;

		private bool game_pause;
		private bool flower_show_bool;
		private bool gameTest;
		private int[]  flower_array;
		private int road_center_color;
		private float line_width;
		private float lineXishu;
		/// <summary>
		/// Degrees per radian and radians per degree; StartPara recomputes both from Mathf.PI, so
		/// these initial literals are replaced at start.
		/// </summary>
		private float RtoA = 57.29578f;
		private float AtoR = 0.01745329f;
		private string use_quality = "MEDIUM";
		private int width = 32;
		private int posXishu = 200;
		private float timer = 50f;
		private string[]  tag_array;
		private bool boom_bool;
		private int forward_num;
		private bool dir_bool;
		private int dir_num;
		private int boom_lock_times;
		private int tgt_num;
		private int balls_num;
		private float insert_step;
		private bool gameOver;
		private int remove_num;
		private int[]  type_num_array;
		private int tgt_same_total;
		private int tgt_same_num;
		private float last_pos;
		private int levelTimes;
		private float shootSpeed;
		private int xNum;
		private int yNum;
		private bool m_lock;
		private ZumaArea[][]  area;
		private ZumaGrid myGrid;
		private int goal_total;
		private ZumaPara default_para;
		private ZumaPara para;
		private bool paint;
		private bool drag_center;
		private int maxAngle;
		private int curvePos;
		private List<int>  curve_pos_array;
		private ZumaPosition[]  pos_array;
		private float[]  x_array;
		private float[]  y_array;
		private Vector2 pos;
		private ZumaBall firstBall;
		private ZumaBall last_ball;
		private int pos_ID;
		private bool shooting;
		private bool insert_bool;
		private ZumaBall move_left_ball;
		private ZumaBall move_right_ball;
		private ZumaBall  ball;
		private bool superBall;
		private int insert_times;
		private float insert_pos;
		private bool canShoot;
		private int insert_type;
		private ZumaBall attachBall;

		public ZumaFrog center_mc;
		public ZumaGameObject center_bg;

		private string level = string.Empty;
		private bool ball_shadow = true ;
		private int ball_shadowID = 800 ;
		private bool speedCheck = true;
		private bool bgSnd_bool = true ;
		private int initCanRemoveNum = 2;
		private int superBall_rnd = 20;
		private int road_width = 6;
		private int road_color = 16777215;
		private int road_alpha = 40;
		private int road_center_width = 2;
		private int road_center_alpha = 100;
		private float line_jingdu = 0.5f;
		private int initMaxAngle = 20;
		private int max_maxAngle = 45;
		private int min_maxAngle = 2;
		private int tagTime = 20;
		private bool forward_bool = true;
		private int forward_num_total = 20;
		private int all_forward_speed = -40;
		private int dir_num_total = 1000;
		private int boom_area = 100 ;
		private int boom_lock_total = 20;
		private int tgt_depth = 100 ;
		private int b_depth = 1000 ;
		private int insert_total_times = 4;
		private int init_goback_speed = -15;
		private int max_goback_speed = -100;
		/// <summary>
		/// Fixed capacity of 65535 entries; StartPara allocates a fresh array of the same size,
		/// discarding any earlier contents.
		/// </summary>
		private ZumaBallRemove[]  remove_arr_array = new ZumaBallRemove[65535];
		private List<ZumaBall> break_array = new List<ZumaBall>() ;
		private int goal = 10;
		private int goal_leave = 50;
		private int tgt_totalNum = 220;
		private float tgt_speed = 200 ;
		private float min_speed = 18;
		private float speed_a = 3;
		private int tgt_type = 5;
		private int tgt_same_base = 1;
		private int tgt_same_change = 3;
		private int sceneWidth = 600;
		private int sceneHeight = 450;
		private int grid_width = 60;
		private int pos_r = 36;
		private bool level_select_bool = true ;
		private int life = 3;
		private int levelNum = 1;
		private string road_name = string.Empty;
		private int color = 16777215;
		private int alpha = 20;

		private float _xmouse;
		private float _ymouse;
		private bool isTgtForward = false;
		private bool isShootStep = false;

		// Use this for initialization
		private void  Start (){
			// Must run first, because the next instantiations read their prefabs from
			// ZumaGameData.objData.
			ZumaGameData.InitGame (gameObjectBaseData, objData);
			ZumaGameData.gamePlay = this;

			GameObject obj = Instantiate (ZumaGameData.objData.objBg, Vector3.zero, Quaternion.identity) as GameObject;
			center_bg = obj.GetComponent<ZumaGameObject> ();

			// The frog has to exist before StartPara, which writes center_mc.nextBall._visible;
			// calling StartPara earlier would dereference a null center_mc.
			obj = Instantiate (ZumaGameData.objData.objFrog, Vector3.zero, Quaternion.identity) as GameObject;
			center_mc = obj.GetComponent<ZumaFrog> ();

			StartPara ();
			initShoot ();
		}
		
		// Update is called once per frame
		private void  Update (){
			// Overwritten with 1 on every frame, so any step scaled by deltaTime advances a fixed
			// amount per frame, independent of real frame time.
			deltaTime = 1.0f;
			gui.UpdateGame ();

			// Pausing freezes both chain movement and shot flight while the gui keeps updating.
			if (isTgtForward && !game_pause) {
				tgt_forward ();
			}
			if (isShootStep && !game_pause) {
				shootStep ();
			}
		}

		void StartPara ()
		{
			RtoA = 180 / Mathf.PI;
			AtoR = Mathf.PI / 180;
			use_quality = "MEDIUM";
			
			width = 32;
			posXishu = 200;
			timer = 50;
			life = 3;
			
			level = "";
			levelNum = 1;
			
			game_pause = false;
			flower_show_bool = false;
			
			ball_shadow = true;
			ball_shadowID = 800;
			
			gameTest = false;
			speedCheck = true;
			
			bgSnd_bool = true;
			
			initCanRemoveNum = 2;
			superBall_rnd = 20;

			flower_array = new int[]{0xFF9900,0x009900,0x3399FF,0xFF3366,0x6C27A7,0x666666,0x0F53B7,0x3C3C00,0x831B01};
			road_width = 6;
			road_color = 0xFFFFFF;
			road_alpha = 40;
			road_center_width = 2;
			road_center_color = 0x000000;
			road_center_alpha = 100;
			
			line_jingdu = 0.5f;
			// With width 32 and posXishu 200 at precision 0.5, line_width is 16 and lineXishu is
			// 100.
			line_width = width * line_jingdu;
			lineXishu = posXishu * line_jingdu;
			
			initMaxAngle = 20;
			max_maxAngle = 45;
			min_maxAngle = 2;
			
			tagTime = 20;
			tag_array = new string[]{"dir","goback","boom"};
			
			boom_bool = false ;
			
			forward_bool = true ;
			forward_num_total = 20;
			forward_num = 0;
			all_forward_speed = -40;
			
			dir_bool = false;
			dir_num = 0;
			dir_num_total = 1000;
			
			boom_area = 100;
			
			boom_lock_times = 0;
			boom_lock_total = 20;
			
			tgt_num = 0;
			tgt_depth = 100;
			b_depth = 1000;
			
			balls_num = 0;
			
			insert_total_times = 4;
			// Integer arithmetic: 200 / 4 = 50, then 50 / 2 = 25, so insert_step is 25.
			insert_step = posXishu / insert_total_times / 2;
			
			init_goback_speed = -15;
			max_goback_speed = -100;
			remove_arr_array = new ZumaBallRemove[65535];
			break_array = new List<ZumaBall>();
			gameOver = false;
			remove_num = 0;

			
			goal_total = 0;
			goal = 10;
			goal_leave = 50;

			tgt_totalNum = 220;
			tgt_speed = 200;
			min_speed = 18;
			speed_a = 3;
			tgt_type = 5;
			
			// Sized tgt_type + 1 so ball types can be indexed from 1 to tgt_type; with 5 types the
			// length is 6 and slot 0 is left unused by the loop.
			type_num_array = new int[tgt_type + 1];
			for (int i = 1; i <= tgt_type; i ++) {
				type_num_array[i] = 0;
			}
			
			tgt_same_base = 1;
			tgt_same_change = 3;
			// The integer Random.Range excludes its upper bound, so this yields 0 to 2 and
			// tgt_same_total lands between 1 and 3.
			tgt_same_total = tgt_same_base + Random.Range (0,tgt_same_change);
			tgt_same_num = 0;
			
			last_pos = 0;
			
			levelTimes = 0;

			// 32 × 0.6 gives a shot speed of 19.2 units per step.
			shootSpeed = width * 0.6f;
			
			sceneWidth = 600;
			sceneHeight = 450;
			grid_width = 60;
			pos_r = 36;
			
			// The division is between ints, so it truncates before Ceil: 600 / 60 = 10 columns,
			// and 450 / 60 gives 7 rows, not 8.
			xNum = (int)Mathf.Ceil(sceneWidth / grid_width);
			yNum = (int)Mathf.Ceil(sceneHeight / grid_width);
			center_mc.nextBall._visible = false;
			
			m_lock = false;
			// Padded with 1000 extra columns and rows beyond the grid, giving 1010 by 1007 cells,
			// each with its own empty tgt_ball list.
			area = new ZumaArea[ xNum + 1000][];
			for (int i = 0; i < xNum + 1000; i++) {
				area [i] = new ZumaArea[yNum + 1000];
				for (int j = 0; j < yNum + 1000; j++) {
					area [i][j] = new ZumaArea ();
					area [i][j].tgt_ball = new List<ZumaBall> ();
				}
			}
			myGrid = new ZumaGrid ();
			// The grid receives the same area arrays, so cell contents are shared between myGrid
			// and this class.
			myGrid.Grid (grid_width, xNum, yNum, area);
			
			level_select_bool = true;
			life = 3;
			levelNum = 1;
			goal_total = 0;
			
			road_name = "";
			
			default_para = new ZumaPara ();
			
			// The default asks for 100 balls, unlike the 220 assigned to tgt_totalNum above.
			default_para.tgt_totalNum = 100;
			default_para.tgt_speed = 200;
			default_para.min_speed = 18;
			default_para.speed_a = 3;
			default_para.tgt_type = 5;
			default_para.tgt_same_base = 1;
			default_para.tgt_same_change = 3;
			default_para.tagTime = 20;
			default_para.superBall_rnd = 20;
			
			para = new ZumaPara ();
			// para must be created before setPara is called with the defaults.
			setPara (default_para);
			color = 0xFFFFFF;
			alpha = 20;
			
			paint = false;
			drag_center = false;
			
			maxAngle = initMaxAngle;
			curvePos = 0;
			curve_pos_array = new List<int> ();
			pos_array = new ZumaPosition[0];
			
			// Level setup and initMovie come last so they see every field already reset.
			SetupLevel (1);
			initMovie ();
		}
	}
}
