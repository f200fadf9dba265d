/*
 * Runs one round of a ball-chain shooter. Level setup turns relative offsets into an absolute
 * path, and readyPlay precomputes per-point step deltas that updatePos uses to turn a ball's path
 * distance (pos) into screen coordinates and register it in a spatial grid. Chain balls form a
 * linked list: left/right join touching neighbours and link_left/link_right join balls across a
 * gap, with firstBall at the lowest pos and last_ball at the front. tgt_forward is the per-tick
 * driver for speed easing, pushing or rewinding, spawning, insertion animation, gap closing and
 * the win/fail check. The shooter aims at the mouse and fires a ball that tgt_hitTest inserts into
 * the chain on contact.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

namespace Zuma
{
	public partial class ZumaZumaGamePlay : MonoBehaviour {

		private void setPara(ZumaPara _para) {
			// levelRun passes para to initLevelPara, so the value stored here is what the level's
			// speeds, colour count and odds come from.
			para = _para;
		}

		private void clearUseData() {}

		private void play_btn() {}

		/// <summary>
		/// The order matters: set_pos must fill pos_array before readyPlay derives its deltas, and
		/// setPara_default must rebuild the grid and counters before initLevelPara sizes
		/// type_num_array.
		/// </summary>
		private void levelRun(string levleTitle, int level_num, string bg_snd) {
			levelNum = level_num;
			setLevel(levleTitle);
			setTgt_bar();
			center_bg._x = pos.x;
			center_bg._y = pos.y;
			pos_array = new ZumaPosition[0];
			pos_array = set_pos(x_array, y_array);
			setPara_default();
			initLevelPara(para);
			postoRoad(pos_array);
			readyPlay();
			show_mainMc(true);
			m_lock = false;
			rndPlay_bg_snd();
		}

		private void setLevel(string level_str) {}

		private void setTgt_bar() {}

		/// <summary>
		/// Entry 0 is an absolute start point and every later entry is an offset from the previous
		/// point. For example, x_array {10, 5, 5} gives x values 10, 15 and 20. Both arrays must be
		/// non-empty, and y_array must be at least as long as x_array.
		/// </summary>
		private ZumaPosition[] set_pos(float[] x_array, float[] y_array) {
			ZumaPosition[] pos_array = new ZumaPosition[x_array.Length];
			pos_array[0] = new ZumaPosition();
			pos_array[0].x = x_array[0];
			pos_array[0].y = y_array[0];
			for (int i = 1; i < x_array.Length; i++) {
				pos_array[i] = new ZumaPosition();
				pos_array[i].x = x_array[i] + pos_array[i - 1].x;
				pos_array[i].y = y_array[i] + pos_array[i - 1].y;
			}
			return pos_array;
		}

		/// <summary>
		/// Resets all per-round state. The grid is allocated with 1000 extra cells on each axis
		/// because the hit tests add 500 to every cell index, so coordinates somewhat left of or
		/// above the scene still land on valid cells.
		/// </summary>
		private void setPara_default() {
			firstBall = null;
			last_ball = null;
			gameOver = false;
			m_lock = false;
			boom_bool = false;
			forward_bool = true;
			forward_num = 0;
			dir_bool = false;
			dir_num = 0;
			// setMotherDir turns dir_bool off after this many calls.
			dir_num_total = 1000;
			boom_bool = false;
			boom_lock_times = 0;
			tgt_num = 0;
			tgt_depth = 100;
			b_depth = 1000;
			balls_num = 0;
			remove_arr_array = new ZumaBallRemove[65535];
			break_array = new List<ZumaBall>();
			remove_num = 0;
			last_pos = 0;
			area = new ZumaArea[xNum + 1000][];
			for (int i = 0; i < xNum + 1000; i++) {
				area[i] = new ZumaArea[yNum + 1000];
				for (int j = 0; j < yNum + 1000; j++) {
					area[i][j] = new ZumaArea();
					area[i][j].tgt_ball = new List<ZumaBall>();
				}
			}
			myGrid = new ZumaGrid();
			myGrid.Grid(grid_width, xNum, yNum, area);
		}

		/// <summary>
		/// Copies the level parameters. type_num_array is indexed by colour 1..tgt_type, with slot
		/// 0 unused, and holds the count of live balls of each colour.
		/// </summary>
		private void initLevelPara(ZumaPara para) {
			tgt_type = para.tgt_type;
			tgt_totalNum = para.tgt_totalNum;
			tgt_speed = para.tgt_speed;
			min_speed = para.min_speed;
			speed_a = para.speed_a;
			type_num_array = new int[tgt_type + 1];
			for (int i = 1; i <= tgt_type; i++) {
				type_num_array[i] = 0;
			}
			tgt_same_base = para.tgt_same_base;
			tgt_same_change = para.tgt_same_change;
			// Random.Range with ints excludes its upper bound, so with base 3 and change 2 the
			// first run of same-coloured spawns is 3 or 4 balls long.
			tgt_same_total = tgt_same_base + Random.Range(0, tgt_same_change);
			tgt_same_num = 0;
			tagTime = para.tagTime;
			superBall_rnd = para.superBall_rnd;
			shooting = false;
			levelTimes = 0;
		}

		private void postoRoad(ZumaPosition[] pos_array) {
		}

		/// <summary>
		/// For each path point this stores the heading in degrees, rounded, and the x/y step per
		/// unit of pos (segment delta divided by lineXishu, rounded to hundredths). For example,
		/// points (0,0) to (10,0) with lineXishu 10 give dx 1, so a ball 7 units into that segment
		/// sits 7 to the right of the first point. The path needs at least two points, because the
		/// last point copies its predecessor and point 0 reads point 1.
		/// </summary>
		private void readyPlay() {
			pos_ID = 1;
			for (int i = 0; i < pos_array.Length; i++) {
				if (i < pos_array.Length - 1) {
					float dx = pos_array[i + 1].x - pos_array[i].x;
					float dy = pos_array[i + 1].y - pos_array[i].y;
					pos_array[i].rotation = Mathf.Round(Mathf.Atan2(dy, dx) * RtoA);
					pos_array[i].dx = Mathf.Round(dx / lineXishu * 100) / 100;
					pos_array[i].dy = Mathf.Round(dy / lineXishu * 100) / 100;
					if (i > 0) {
						// dr is the heading change per unit of pos relative to the previous point.
						pos_array[i].dr = Mathf.Round((pos_array[i].rotation - pos_array[i - 1].rotation) / lineXishu * 100) / 100;
					}
				} else {
					pos_array[i].rotation = pos_array[i - 1].rotation;
					pos_array[i].dx = 0;
					pos_array[i].dy = 0;
					pos_array[i].dr = 0;
				}

				// This runs on every pass, but the effect is the same as running it once: point 0
				// takes point 1's heading and has no turn.
				pos_array[0].rotation = pos_array[1].rotation;
				pos_array[0].dr = 0;
			}

		}

		private void readyPlay2() {}

		private void show_mainMc(bool getBool) {
			if (getBool) {
				center_mc._x = center_bg._x;
				center_mc._y = center_bg._y;
				center_mc.SetPosition();
			}
		}

		private void rndPlay_bg_snd() {}

		/// <summary>
		/// The preview colour is set first because crt_new gives the loaded ball the preview's
		/// colour. crt_new_ball then spawns the first chain ball, which also becomes last_ball.
		/// </summary>
		private void initMovie() {
			clearAll();
			center_mc.nextBall._visible = true;
			// Produces a colour from 1 to tgt_type.
			center_mc.nextBall.type = Random.Range(0, tgt_type) + 1;
			center_mc.nextBall.gotoAndStop(center_mc.nextBall.type);
			crtNewBall();
			crt_new_ball();
			last_ball = firstBall;
			isTgtForward = true;
		}

		private void clearAll() {
			clearTgtBall();
		}

		private void clearTgtBall() {
		}

		private void snd_move_in_start() {}

		private void snd_move_in() {}

		private void crtNewBall() {
			center_mc.gotoAndPlay(2);
			crt_new();
		}

		/// <summary>
		/// The loaded ball takes the preview's colour and the preview gets a fresh one. When every
		/// chain ball has spawned and fewer than 10 remain, any colour with a zero count is
		/// rerolled, so the shooter offers colours still on the track. The balls_num != 0 check
		/// ends the loop at once when the chain is empty, where every count would be zero.
		/// </summary>
		private void crt_new() {
			int type = center_mc.nextBall.type;
			if (tgt_num >= tgt_totalNum && balls_num < 10) {
				while (type_num_array[type] == 0 && balls_num != 0) {
					type = Random.Range(0, tgt_type) + 1;
				}
			}
			GameObject tempBall = (GameObject) Instantiate(ZumaGameData.objData.objBall, Vector3.zero, Quaternion.identity);
			ball = tempBall.GetComponent<ZumaBall>();
			ball._x = center_mc._x;
			ball._y = center_mc._y;
			ball.type = type;
			ball.SetPosition();
			ball.gotoAndStop(ball.type);

			superBall = false;

			canShoot = true;
			shooting = false;
			// Places the loaded ball pos_r from the shooter along the current aim. _rotation is in
			// degrees and AtoR converts it to radians.
			set_ball_pos(pos_r, center_mc._rotation * AtoR);
			int next_type = Random.Range(0, tgt_type) + 1;
			if (tgt_num >= tgt_totalNum && balls_num < 10) {
				while (type_num_array[next_type] == 0 && balls_num != 0) {
					next_type = Random.Range(0, tgt_type) + 1;
				}
			}
			center_mc.nextBall.type = next_type;
			center_mc.nextBall.gotoAndStop(next_type);
			// The super-ball chance is 1 in superBall_rnd. For example, a value of 20 gives a 5
			// percent chance.
			if (Random.Range(0, superBall_rnd) == 0) {
				superBall = true;
			}
		}

		/// <summary>
		/// Aiming runs before firing, so the loaded ball sits on the new aim line before ballShoot
		/// computes its velocity from the same mouse point.
		/// </summary>
		public void onMouseDown(float getX, float getY) {
			_xmouse = getX;
			_ymouse = getY;
			if (!game_pause) {
				center_rotation();
				ballShoot();
			}
		}

		public void onMouseUp() {}

		private void initShoot() {
			center_mc._x = center_bg._x;
			center_mc._y = center_bg._y;
		}

		/// <summary>
		/// The loaded ball follows the aim only while it is not in flight. m_lock or drag_center
		/// freeze the aim entirely.
		/// </summary>
		private void center_rotation() {
			if (!m_lock&& !drag_center) {
				float rada = Mathf.Atan2(_ymouse - center_mc._y, _xmouse - center_mc._x);
				center_mc._rotation = rada * RtoA;
				center_mc.SetRotation();
				if (!shooting) {
					set_ball_pos(pos_r, rada);
					setMotherDir(rada);
				}
			}
		}

		/// <summary>
		/// While dir_bool is set, each aim update traces the aim line to the first chain ball
		/// through find_dir and counts the call. The effect ends after dir_num_total calls.
		/// </summary>
		private void setMotherDir(float rada) {
			if (dir_bool) {
				Vector2 temp_pos = new Vector2();
				Vector2 pos1 = new Vector2();
				Vector2 pos2 = new Vector2();
				temp_pos.x = ball._x;
				temp_pos.y = ball._y;
				temp_pos = find_dir(temp_pos, rada);
				pos1.x = Mathf.Round(ball._x - 10 * Mathf.Sin(rada));
				pos1.y = Mathf.Round(ball._y + 10 * Mathf.Cos(rada));
				pos2.x = Mathf.Round(ball._x + 10 * Mathf.Sin(rada));
				pos2.y = Mathf.Round(ball._y - 10 * Mathf.Cos(rada));
				dir_num++;
				if (dir_num >= dir_num_total) {
					dir_bool = false;
				}
			}
		}

		/// <summary>
		/// Points exactly on an edge count as inside the scene.
		/// </summary>
		public bool outOfScene(Vector2 pos) {
			return pos.x < 0 || pos.x > sceneWidth || pos.y < 0 || pos.y > sceneHeight;
		}

		/// <summary>
		/// Marches along the ray in steps of 2*width-1 and checks the 3x3 grid cells around each
		/// sample for a ball centre within width. With width 10 the step is 19, so any point on the
		/// ray is at most 9.5 from a sample, and a ball centred on the ray cannot fall between
		/// samples. It returns the hit sample, or the first sample outside the scene.
		/// </summary>
		private Vector2 find_dir(Vector2 pos, float rada) {
			ZumaBall temp_tgt_ball = null;
			float spd = width * 2f - 1;
			while (!outOfScene(pos)) {
				// The +500 offset matches the padding allocated in setPara_default.
				int area_x_ID = Mathf.FloorToInt(pos.x / grid_width) + 500;
				int area_y_ID = Mathf.FloorToInt(pos.y / grid_width) + 500;
				int j = -1;
				while (j < 2) {
					int k = -1;
					while (k < 2) {
						for (int i = 0; i < myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball.Count; i++) {
							float x = myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball[i]._x;
							float y = myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball[i]._y;
							float dx = x - pos.x;
							float dy = y - pos.y;
							float d = Mathf.Sqrt(dx * dx + dy * dy);
							if (d <= width) {
								temp_tgt_ball = myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball[i];
								break;
							}
						}
						k++;
					}
					j++;
				}
				if (temp_tgt_ball != null) {
					return pos;
				} else {
					pos.x = pos.x + spd * Mathf.Cos(rada);
					pos.y = pos.y + spd * Mathf.Sin(rada);
				}
			}
			return pos;
		}

		/// <summary>
		/// canShoot stays false until crt_new loads the next ball, so only one shot is in flight at
		/// a time.
		/// </summary>
		private void ballShoot() {
			if (canShoot && !m_lock && ball != null) {
				shoot(_xmouse - center_mc._x, _ymouse - center_mc._y);
				shooting = true;
				canShoot = false;
			}
		}

		private void set_ball_pos(float w, float rada) {
			ball._x = center_mc._x + w * Mathf.Cos(rada);
			ball._y = center_mc._y + w * Mathf.Sin(rada);
			ball.SetPosition();
		}

		/// <summary>
		/// Finds the nearest track ball within one width of the flying ball. If one is found, the
		/// shot is pulled back to the exact contact distance before it is inserted or, for a super
		/// ball, removes that ball.
		/// </summary>
		private void tgt_hitTest(ZumaBall obj) {
			float dy = 0;
			float dx = 0;
			float d = 0;
			float y = 0;
			float x = 0;
			// Scans the 3x3 cells around the shot and keeps the closest ball within width. The
			// current best's distance is recomputed with mcDistance on each comparison.
			int area_x_ID = Mathf.FloorToInt(obj._x / grid_width) + 500;
			int area_y_ID = Mathf.FloorToInt(obj._y / grid_width) + 500;
			attachBall = null;
			int j = -1;
			while (j < 2) {
				int k = -1;
				while (k < 2) {
					for (int i = 0; i < myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball.Count; i++) {
						x = myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball[i]._x;
						y = myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball[i]._y;
						dx = obj._x - x;
						dy = obj._y - y;
						d = Mathf.Sqrt(dx * dx + dy * dy);
						if (d <= width && (attachBall == null || d < mcDistance(obj, attachBall))) {
							attachBall = myGrid.area[area_x_ID + j][area_y_ID + k].tgt_ball[i];
						}
					}
					k++;
				}
				j++;
			}
			if (attachBall != null) {
				dx = obj._x - attachBall._x;
				dy = obj._y - attachBall._y;
				d = mcDistance(obj, attachBall);
				insert_type = obj.type;
				// Solves |P + tD - B|^2 = width^2 for t, where P-B is (dx, dy) and D is the shot's
				// velocity. Because d <= width, c <= 0, and the smaller root moves the shot back
				// to exact contact. For example, a shot at (4,0) moving (-10,0) toward a ball at
				// (0,0) with width 10 gives a=100, b=-80, c=-84 and t=-0.6, so x becomes 10.
				float a = obj.dx * obj.dx + obj.dy * obj.dy;
				float b = 2 * (dx * obj.dx + dy * obj.dy);
				float c = d * d - width * width;
				float t = (-b - Mathf.Sqrt(Mathf.Abs(b * b - 4 * a * c))) / 2 / a;
				obj._x = obj._x + t * obj.dx;
				obj._y = obj._y + t * obj.dy;
				if (!superBall) {
					isShootStep = false;
					// Compares the angle from the hit ball to the shot with the angle from the hit
					// ball to the shooter. Smaller-or-equal inserts before the hit ball (lower
					// pos); otherwise the shot goes after it.
					if (Mathf.Atan2(obj._y - attachBall._y, obj._x - attachBall._x) % 360 <= Mathf.Atan2(center_mc._y - attachBall._y, center_mc._x - attachBall._x) % 360) {
						tgt_insert_start(attachBall, "left");
					} else {
						tgt_insert_start(attachBall, "right");
					}
				} else {
					// A super ball does not insert. Its velocity is redirected away from the hit
					// ball and rounded, and the hit ball is removed.
					float rada = Mathf.Atan2(obj._y - attachBall._y, obj._x - attachBall._x);
					obj.dx = Mathf.Round(shootSpeed * Mathf.Cos(rada));
					obj.dy = Mathf.Round(shootSpeed * Mathf.Sin(rada));
					rada = Mathf.Atan2(obj._y - center_mc._y, obj._x - center_mc._x);
					float power = 5 + Random.Range(0, 10) / 5;
					remove_one(attachBall);
				}
			}
		}

		/// <summary>
		/// Sets the two neighbours to be pushed apart and an initial insert point half a spacing
		/// from the hit ball. At a chain end one neighbour is null.
		/// </summary>
		private void tgt_insert_start(ZumaBall obj, string dir) {
			insert_times = 0;
			if (dir == "left") {
				move_left_ball = obj.left;
				move_right_ball = obj;
				insert_pos = obj.pos - posXishu / 2;
			} else if (dir == "right") {
				move_left_ball = obj;
				move_right_ball = obj.right;
				insert_pos = obj.pos + posXishu / 2;
			}
			insert_bool = true;
		}

		/// <summary>
		/// Scales the aim vector to length shootSpeed. For example, (30,40) with shootSpeed 20
		/// gives v=0.4 and velocity (12,16).
		/// </summary>
		private void shoot(float x, float y) {
			float v = shootSpeed / Mathf.Sqrt(x * x + y * y);
			ball.dx = x * v;
			ball.dy = y * v;
			// shootStep drives the flight while this flag is set. tgt_hitTest clears it when a
			// normal shot makes contact.
			isShootStep = true;
		}

		/// <summary>
		/// Each call makes up to two moves of one velocity each, with a hit test after each. This
		/// doubles the flight speed without letting any single move skip past a ball. The second
		/// move runs only when the first found no contact.
		/// </summary>
		private void shootStep() {
			ball._x = ball._x + ball.dx;
			ball._y = ball._y + ball.dy;
			ball.SetPosition();
			crtShadow();
			if (ball.outOfScene()) {
				clearBall();
				if (!m_lock) {
					crtNewBall();
				}
			} else {
				tgt_hitTest(ball);
			}
			if (attachBall == null) {
				ball._x = ball._x + ball.dx;
				ball._y = ball._y + ball.dy;
				ball.SetPosition();
				crtShadow();
				if (ball.outOfScene()) {
					clearBall();
					if (!m_lock) {
						crtNewBall();
					}
				} else {
					tgt_hitTest(ball);
				}
			}
		}

		private void crtShadow() {
		}

		/// <summary>
		/// Spawns chain balls at the path start until tgt_totalNum have been made. With no chain, a
		/// standalone ball goes at 0. When tgt_speed &lt; posXishu, nothing spawns until firstBall
		/// has moved at least one spacing. Within one tick beyond that, the new ball touches
		/// firstBall; otherwise it starts at 0 across a gap. For example, with posXishu 20 and
		/// speed 5, a firstBall at 22 gets a touching ball at 2, and one at 40 gets a gapped ball
		/// at 0.
		/// </summary>
		private void crt_new_ball() {
			if (tgt_num < tgt_totalNum) {
				if (firstBall != null) {
					float first_pos = firstBall.pos;
					if (first_pos > 0) {
						if (tgt_speed < posXishu) {
							if (first_pos >= posXishu) {
								if (first_pos < posXishu + tgt_speed) {
									firstBall = tgt_push_first(first_pos - posXishu, getNewType(firstBall.type), 0);
								} else {
									firstBall = tgt_push_first(0, getNewType(firstBall.type), 1);
								}
							}
						} else {
							firstBall = tgt_push_first(first_pos - posXishu, getNewType(firstBall.type), 0);
							if (firstBall.pos > posXishu) {
								// At high speed the start is refilled by recursion. With posXishu
								// 20, a firstBall at 50 yields balls at 30 and then 10, and the
								// recursion stops because 10 is not above 20.
								crt_new_ball();
							}
						}
					}
				} else {
					firstBall = tgt_push_first(0, Random.Range(0, tgt_type) + 1, -1);
				}
				setTgt_bar();
			}
		}

		/// <summary>
		/// Repeats oldtype until the run count reaches tgt_same_total, then draws a new run length
		/// and a colour different from oldtype. The do-while needs tgt_type of at least 2 to
		/// finish. tgt_push_first increments tgt_same_num afterwards, so a new run starts counting
		/// at 1.
		/// </summary>
		private int getNewType(int oldtype) {
			if (tgt_same_num < tgt_same_total) {
				return oldtype;
			}
			tgt_same_num = 0;
			tgt_same_total = tgt_same_base + Random.Range(0, tgt_same_change);
			int type;
			do {
				type = Random.Range(0, tgt_type) + 1;
			} while (type == oldtype);
			return type;
		}

		/// <summary>
		/// A tag is drawn with odds 1 in tagTime and only when tag_bool is true, which
		/// tgt_insert_end never passes. The flower frame is tagID + 1.
		/// </summary>
		private void setTag(ZumaBall obj, bool tag_bool) {
			obj.tag = string.Empty;
			if (Random.Range(0, tagTime) == 0 && tag_bool) {
				obj.tagID = Random.Range(0, tag_array.Length);
				obj.tag = tag_array[obj.tagID];
				obj.flowerTagMcGotoAndStop(obj.tagID + 1);
			}
		}

		/// <summary>
		/// Creates a chain ball at pos and counts it in tgt_num (balls spawned), balls_num (balls
		/// live), the run counter and the colour count. With break_bool 0 it becomes firstBall's
		/// touching left neighbour; with 1 it joins firstBall across a gap; any other value leaves
		/// it unlinked, for an empty chain. The caller stores the result as firstBall.
		/// </summary>
		private ZumaBall tgt_push_first(float pos, int type, int break_bool) {
			GameObject tempBall = (GameObject) Instantiate(ZumaGameData.objData.objBall, Vector3.zero, Quaternion.identity);
			ZumaBall tempObj = tempBall.GetComponent<ZumaBall>();
			setTag(tempObj, true);
			tempObj.gotoAndStop(type);
			tempObj.type = type;
			// The start coordinates snap to the path point floor(pos / lineXishu). For example,
			// pos 25 with lineXishu 10 uses point 2. pos must map inside pos_array here.
			tempObj._x = pos_array[Mathf.FloorToInt(pos / lineXishu)].x;
			tempObj._y = pos_array[Mathf.FloorToInt(pos / lineXishu)].y;
			tempObj._width = tempObj._height = width;
			tempObj.goback_speed = 0;
			tempObj.goback_speed2 = 0;
			tempObj.pos = pos;
			tempObj.depth = tgt_depth;
			tempObj.removing = false;
			tempObj.checkTag = true;
			tgt_depth++;
			tgt_num++;
			tgt_same_num++;
			balls_num++;
			type_num_array[type]++;
			if (break_bool == 0) {
				tempObj.right = firstBall;
				tempObj.left = null;
				tempObj.link_right = null;
				tempObj.link_left = null;
				firstBall.left = tempObj;
				firstBall.link_left = null;
			} else if (break_bool == 1) {
				tempObj.right = null;
				tempObj.left = null;
				tempObj.link_right = firstBall;
				tempObj.link_left = null;
				firstBall.left = null;
				firstBall.link_left = tempObj;
			} else {
				tempObj.right = null;
				tempObj.left = null;
				tempObj.link_right = null;
				tempObj.link_left = null;
			}
			return tempObj;
		}

		/// <summary>
		/// Speed eases toward min_speed by speed_a each tick, and rises only while above -posXishu.
		/// When the chain's rear lies more than 200 behind the start and speed is below 100, a
		/// quarter of its magnitude is added, so -40 becomes -30.
		/// </summary>
		private void tgt_forward() {
			if (tgt_speed > min_speed) {
				tgt_speed = tgt_speed - speed_a;
			} else if (tgt_speed < min_speed && tgt_speed > - posXishu) {
				tgt_speed = tgt_speed + speed_a;
			}
			if (firstBall != null && firstBall.pos < -200 && tgt_speed < 100) {
				tgt_speed = tgt_speed + Mathf.Round(Mathf.Abs(tgt_speed / 4 ));
			}
			// Exactly one movement mode runs per tick: a freeze after a boom, a rewind for
			// forward_num_total ticks, or a normal push. push_balls follows only right links, so
			// only firstBall's segment is pushed; segments beyond a gap move in move_break.
			if (boom_bool) {
				boom_lock_times++;
				if (boom_lock_times >= boom_lock_total) {
					boom_bool = false;
					forward_bool = true;
					tgt_speed = min_speed;
				}
			} else if (forward_bool == false) {
				if (forward_num < forward_num_total) {
					goback_all_balls();
					forward_num++;
				} else {
					forward_bool = true;
					tgt_speed = min_speed;
				}
			} else {
				push_balls(firstBall, tgt_speed);
			}
			crt_new_ball();
			if (insert_bool) {
				tgt_insert_move();
			}
			if (!boom_bool) {
				move_break();
			}
			check_fail();
			if (gameTest) {
				draw_test_line();
			}
			levelTimes++;
		}

		/// <summary>
		/// Unlike push_balls, this follows link_right as well, so every segment moves together.
		/// firstBall must be non-null.
		/// </summary>
		private void goback_all_balls() {
			ZumaBall tempObj = firstBall;
			tempObj.pos = tempObj.pos + all_forward_speed * deltaTime;
			updatePos(tempObj, all_forward_speed, false);
			while (tempObj.right != null || tempObj.link_right != null) {
				if (tempObj.right != null) {
					tempObj = tempObj.right;
				} else if (tempObj.link_right != null) {
					tempObj = tempObj.link_right;
				}
				tempObj.pos = tempObj.pos + all_forward_speed * deltaTime;
				updatePos(tempObj, all_forward_speed, false);
			}
		}

		/// <summary>
		/// Each tick the two neighbours move apart by insert_step in opposite directions. The
		/// insert point is then their rounded midpoint, or one spacing from a lone neighbour, and
		/// the shot's velocity decays by 0.8. For example, neighbours at 100 and 124 give 112. With
		/// no neighbours the shot is simply discarded.
		/// </summary>
		private void tgt_insert_move() {
			if (move_left_ball == null && move_right_ball == null) {
				Destroy(ball.thisGameObject);
				insert_bool = false;
			} else {
				push_balls(move_right_ball, insert_step);
				pull_balls(move_left_ball, - insert_step);
				if (move_left_ball != null && move_right_ball != null) {
					insert_pos = Mathf.Round((move_left_ball.pos + move_right_ball.pos) / 2);
				} else if (move_left_ball != null) {
					insert_pos = move_left_ball.pos + posXishu;
				} else {
					insert_pos = move_right_ball.pos - posXishu;
				}
				float x = pos_array[Mathf.FloorToInt(insert_pos / lineXishu)].x;
				float y = pos_array[Mathf.FloorToInt(insert_pos / lineXishu)].y;
				ball.dx = ball.dx * 0.8f;
				ball.dy = ball.dy * 0.8f;
				insert_times++;
				// insert_times counts up by one from 0, so the insertion ends after exactly
				// insert_total_times ticks.
				if (insert_times == insert_total_times) {
					insert_bool = false;
					tgt_insert_end(insert_type);
				}
			}
		}

		/// <summary>
		/// Replaces the flying shot with a real chain ball at insert_pos and loads the next shot.
		/// The ball gets the b_depth range, not the spawn depth range.
		/// </summary>
		private void tgt_insert_end(int type) {
			Destroy(ball.thisGameObject);
			crtNewBall();
			GameObject tempBall = (GameObject) Instantiate(ZumaGameData.objData.objBall, Vector3.zero, Quaternion.identity);
			ZumaBall tempObj = tempBall.GetComponent<ZumaBall>();
			setTag(tempObj, false);
			tempObj.gotoAndStop(type);
			tempObj.type = type;
			tempObj._width = tempObj._height = width;
			tempObj.depth = b_depth;
			tempObj.pos = insert_pos;
			tempObj.removing = false;
			tempObj.checkTag = true;
			tempObj.goback_speed = 0;
			tempObj.goback_speed2 = 0;
			updatePos(tempObj, 0, true);
			b_depth++;
			balls_num++;
			type_num_array[type]++;
			// Neighbours are re-read from the live links because balls may have been removed or
			// relinked during the insertion animation.
			if (move_left_ball != null) {
				move_right_ball = move_left_ball.right;
			}
			if (move_right_ball != null) {
				move_left_ball = move_right_ball.left;
			}
			// If both neighbours are being removed, the new ball is dropped and its counts and
			// grid entry are undone.
			if (move_left_ball != null && move_right_ball != null && move_left_ball.removing && move_right_ball.removing) {
				balls_num--;
				type_num_array[tempObj.type]--;
				myGrid.pop(tempObj._x, tempObj._y, tempObj, "tgt_ball");
				Destroy(tempObj.thisGameObject);
			} else {
				if (move_left_ball != null && move_right_ball != null) {
					tempObj.left = move_left_ball;
					tempObj.right = move_right_ball;
					tempObj.link_right = null;
					tempObj.link_left = null;
					move_left_ball.right = tempObj;
					move_left_ball.link_right = null;
					move_right_ball.left = tempObj;
					move_right_ball.link_left = null;
				} else if (move_left_ball == null && move_right_ball != null) {
					tempObj.left = null;
					tempObj.right = move_right_ball;
					tempObj.link_left = move_right_ball.link_left;
					tempObj.link_right = null;
					if (move_right_ball.link_left != null) {
						move_right_ball.link_left.link_right = tempObj;
					}
					move_right_ball.left = tempObj;
					move_right_ball.link_left = null;
					if (move_right_ball == firstBall) {
						firstBall = tempObj;
					} else {
						if (tempObj.type == tempObj.link_left.type) {
							tempObj.goback_speed = init_goback_speed;
						} else {
							tempObj.goback_speed = 0;
						}
						break_array_pop(move_right_ball);
						break_array.Add(tempObj);
					}
				} else if (move_left_ball != null && move_right_ball == null) {
					tempObj.left = move_left_ball;
					tempObj.right = null;
					tempObj.link_left = null;
					tempObj.link_right = move_left_ball.link_right;
					if (move_left_ball.link_right != null) {
						move_left_ball.link_right.link_left = tempObj;
					}
					move_left_ball.right = tempObj;
					move_left_ball.link_right = null;
				} else {
					balls_num--;
					type_num_array[tempObj.type]--;
					myGrid.pop(tempObj._x, tempObj._y, tempObj, "tgt_ball");
					Destroy(tempObj.thisGameObject);
				}
				// Re-spaces the segment outward from the new ball. With posXishu 20 and the ball
				// at 112, balls to its right go to 132, 152 and so on, and balls to its left go to
				// 92, 72 and so on.
				if (tempObj.right != null) {
					align_left_balls(tempObj.right);
				}
				if (tempObj.left != null) {
					align_right_balls(tempObj.left);
				}
				checkRemove(tempObj, initCanRemoveNum);
			}
		}

		/// <summary>
		/// Moves obj and every touching ball to its right by _speed*deltaTime. It returns the front
		/// ball of the segment, or null for null input. Recursion depth equals the segment length.
		/// </summary>
		private ZumaBall push_balls(ZumaBall obj, float _speed) {
			if (obj == null) {
				return null;
			}
			obj.pos = obj.pos + _speed * deltaTime;
			updatePos(obj, _speed, false);
			if (obj.right != null) {
				return push_balls(obj.right, _speed);
			}
			return obj;
		}

		/// <summary>
		/// Mirror of push_balls, walking left through touching neighbours.
		/// </summary>
		private ZumaBall pull_balls(ZumaBall obj, float _speed) {
			if (obj == null) {
				return null;
			}
			obj.pos = obj.pos + _speed * deltaTime;
			updatePos(obj, _speed, false);
			if (obj.left != null) {
				return pull_balls(obj.left, _speed);
			}
			return obj;
		}

		/// <summary>
		/// Each ball is placed exactly one spacing after its left neighbour, so the first obj must
		/// have a left ball.
		/// </summary>
		private void align_left_balls(ZumaBall obj) {
			while (obj != null) {
				obj.pos = obj.left.pos + posXishu;
				obj = obj.right;
			}
		}

		private void align_right_balls(ZumaBall obj) {
			while (obj != null) {
				obj.pos = obj.right.pos - posXishu;
				obj = obj.left;
			}
		}

		/// <summary>
		/// Each break_array entry heads a segment separated by a gap from the segment behind it.
		/// Rejoin distance is posXishu, or posXishu - goback_speed when the colours across the gap
		/// match. On rejoin, the segment's momentum passes backward: into tgt_speed if the rear
		/// segment starts at firstBall, otherwise into that segment's goback_speed2 at 0.8x.
		/// </summary>
		private void move_break() {
			for (int i = 0; i < break_array.Count; i++) {
				ZumaBall obj = break_array[i];
				if (obj.link_left != null) {
					float xishu;
					if (obj.type != obj.link_left.type) {
						xishu = posXishu;
					} else {
						xishu = posXishu - obj.goback_speed;
					}
					if (mcDistance2(obj, obj.link_left) <= xishu) {
						ZumaBall tempBall = find_break_ball(obj.link_left);
						if (tempBall == firstBall) {
							if (obj.goback_speed2 == 0) {
								tgt_speed = tgt_speed + Mathf.Round(obj.goback_speed * 0.6f);
							} else {
								tgt_speed = tgt_speed + Mathf.Round(obj.goback_speed2 * 0.8f);
							}
							// Max keeps tgt_speed no lower than max_goback_speed after a collision
							// with the base segment.
							tgt_speed = Mathf.Max(max_goback_speed, tgt_speed);
						} else {
							if (obj.goback_speed2 == 0) {
								tempBall.goback_speed2 = Mathf.Round(obj.goback_speed * 0.8f);
							} else {
								tempBall.goback_speed2 = Mathf.Round(obj.goback_speed2 * 0.8f);
							}
						}
						obj.goback_speed = 0;
						obj.goback_speed2 = 0;
						// The gap is closed into a touching link, a same-colour join is checked
						// for matches, and every ball to the right is re-spaced one spacing apart.
						break_array_pop(obj);
						obj.left = obj.link_left;
						obj.left.right = obj;
						obj.link_left = null;
						obj.left.link_right = null;
						if (obj.type == obj.left.type) {
							checkRemove(obj, initCanRemoveNum);
						}
						while (obj != null) {
							if (obj.left != null) {
								obj.pos = obj.left.pos + posXishu;
							}
							obj = obj.right;
						}
					} else {
						// A matching segment is pulled by goback_speed, which changes by 0.8 *
						// init_goback_speed per tick and is floored at -1.2 * posXishu. A negative
						// goback_speed2 instead rises by 5 per tick: -12, -7, -2, then 3, where
						// the pushing stops.
						if (obj.type == obj.link_left.type) {
							push_balls(obj, obj.goback_speed);
							obj.goback_speed = obj.goback_speed + init_goback_speed * 0.8f;
							obj.goback_speed = Mathf.Max(- posXishu * 1.2f, obj.goback_speed);
						} else if (obj.goback_speed2 < 0) {
							push_balls(obj, obj.goback_speed2);
							obj.goback_speed2 = obj.goback_speed2 + 5;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes only the first occurrence and zeroes its speeds. An absent ball leaves the list
		/// unchanged.
		/// </summary>
		private void break_array_pop(ZumaBall obj) {
			for (int i = 0; i < break_array.Count; i++) {
				if (break_array[i] == obj) {
					obj.goback_speed = 0;
					obj.goback_speed2 = 0;
					break_array.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Follows touching left links to the rear ball of obj's segment.
		/// </summary>
		private ZumaBall find_break_ball(ZumaBall obj) {
			if (obj.left != null) {
				return find_break_ball(obj.left);
			}
			return obj;
		}

		/// <summary>
		/// Win: all balls spawned and none left, so the shooter locks. Fail: the front ball passes
		/// the path end while not being removed. The first time, spawning stops, speed is set to
		/// 160 and speed_a is negated, so the easing keeps raising speed toward min_speed -10000
		/// (with speed_a 2: 160, 162, 164). Each tick thereafter removes the front ball, draining
		/// the chain into the end.
		/// </summary>
		private void check_fail() {
			find_last();
			if (last_ball == null && firstBall == null && tgt_num >= tgt_totalNum) {
				superBall = false;
				m_lock = true;
				clearBall();
			} else if (last_pos > pos_array.Length * lineXishu && !last_ball.removing) {
				if (!gameOver) {
					tgt_speed = 160;
					min_speed = -10000;
					tgt_totalNum = 0;
					speed_a = speed_a * -1;
					gameOver = true;
					m_lock = true;
					clearBall();
				}
				if (last_ball.left != null) {
					last_ball.left.right = null;
				}
				balls_num--;
				type_num_array[last_ball.type]--;
				myGrid.pop(last_ball._x, last_ball._y, last_ball, "tgt_ball");
				Destroy(last_ball.thisGameObject);
			}
		}

		/// <summary>
		/// Resumes from the previous front ball when there is one and follows right, then
		/// link_right, links to the front. last_pos is rounded down to a multiple of posXishu, so
		/// pos 137 with posXishu 20 gives 120.
		/// </summary>
		private void find_last() {
			ZumaBall tempBall;
			if (last_ball == null) {
				tempBall = firstBall;
			} else {
				tempBall = last_ball;
			}
			while (tempBall != null && (tempBall.right != null || tempBall.link_right != null)) {
				if (tempBall.right != null) {
					tempBall = tempBall.right;
				} else if (tempBall.link_right != null) {
					tempBall = tempBall.link_right;
				}
			}
			last_ball = tempBall;
			if (last_ball != null) {
				last_pos = last_ball.pos;
				last_pos = last_pos - last_pos % posXishu;
			}
		}

		/// <summary>
		/// Adds goal_leave to goal_total and moves last_pos one spacing forward.
		/// </summary>
		private void winMove() {
			setGoal(goal_leave);
			last_pos = last_pos + posXishu;
		}

		private void setGoal(int num) {
			goal_total = goal_total + num;
		}

		private void draw_test_line() {}

		private void testClear() {}

		/// <summary>
		/// Maps pos to path point ID = floor(pos / lineXishu) plus a remainder along that point's
		/// step. With lineXishu 10 and pos 37, the ball sits at point 3 plus 7 steps. Negative pos
		/// leaves the coordinates untouched, and pos past the end clamps to the last point.
		/// </summary>
		private void updatePos(ZumaBall obj, float _speed, bool isNew) {
			obj.oldx = obj._x;
			obj.oldy = obj._y;
			if (obj.pos < pos_array.Length * lineXishu) {
				int ID = Mathf.FloorToInt(obj.pos / lineXishu);
				float remain = obj.pos - ID * lineXishu;
				ZumaPosition temp_pos = new ZumaPosition();
				if (ID >= 0) {
					temp_pos.dx = remain * pos_array[ID].dx;
					temp_pos.dy = remain * pos_array[ID].dy;
					temp_pos.dr = remain * pos_array[ID].dr;
					obj._x = pos_array[ID].x + temp_pos.dx;
					obj._y = pos_array[ID].y + temp_pos.dy;
					obj.SetPosition();
				}
			} else {
				obj._x = pos_array[pos_array.Length - 1].x;
				obj._y = pos_array[pos_array.Length - 1].y;
				obj.SetPosition();
			}
			if (flower_show_bool) {
				go(obj, _speed / 8f);
			}
			// The depth value grows with pos. pushGrid then re-registers the ball so grid hit
			// tests see its new place, and isNew is true only for a freshly inserted ball.
			obj.swapDepths(obj.pos + 10000);
			pushGrid(obj, isNew);
		}
	}
}
