using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// @class ZumaZumaGamePlay
/// @brief ZumaZuma 게임 실제 실행 부분
/// @details ZumaZuma 게임을 실제로 구현하는 메소드 등이 모여있는 부분.
/// @ingroup LovYa-Kiss
/// @date 2015. 08. 29
/// @version LovYa&Kiss 1.0
/// </summary>

namespace Zuma
{
	public partial class ZumaZumaGamePlay : MonoBehaviour
	{
		/// <summary>
		/// @brief ZumaBall 오브젝트 안의 grid 정보 아이콘 처리
		/// @details 해당 메소드에 의해서 현재 해당 오브젝트가 그리드에서
		/// 얌전히 있는지 아니면 이동중인지를 파악한다.
		/// @param obj 타겟 Ball
		/// @param isnew Ball의 새로운 정보를 갖고 있는지
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void pushGrid(ZumaBall obj, bool isnew)
		{
			// Balls already marked removing were taken out of the grid when their group formed, so
			// they are not put back.
			if(obj.removing == false)
			{
				// Re-file only when the cell changes. With grid_width 40, x moving from 79 to 81
				// goes from cell 1 to cell 2; moving from 41 to 79 stays in cell 1.
				if(isnew == true || Mathf.Floor(obj.oldx / grid_width) != Mathf.Floor(obj._x / grid_width) || Mathf.Floor(obj.oldy / grid_width) != Mathf.Floor(obj._y / grid_width))
				{
					// Pop from the old cell before pushing to the new one, so the ball is never
					// listed in two cells.
					myGrid.pop(obj.oldx, obj.oldy, obj, "tgt_ball");
					myGrid.push(obj._x, obj._y, obj, "tgt_ball");
				}
			}
		}

		/// <summary>
		/// @brief 슈팅 대기 상태를 바꾸는 메소드
		/// @details 이 메소드에 의해서 슈팅 대기상태와 슈팅 상태 등의 구분을
		/// 진행한다.
		/// 
		/// 슈팅 단계에서는 clearBall()이 동작하도록 한다.
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void clearBall()
		{
			// Ends the shoot step and destroys the ball that was shot.
			isShootStep = false;
			Destroy(ball.thisGameObject);
		}
		
		/// <summary>
		/// @brief 체력 변경
		/// @details 해당 메소드에 의해서 체력 변경이 가능하도록 한다.
		/// @param num 변경될 양
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void setLife(int num)
		{
			// 체력 변경
			life += num;
		}
		
		/// <summary>
		/// @brief 해당 ball 지정
		/// @param obj 타겟 Ball
		/// @param frame 타겟 Ball의 Frame
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void go(ZumaBall obj, float frame)
		{
		}
		
		/// <summary>
		/// @brief ball이 제거되어야 하느냐 아니냐
		/// @details ball이 임계점에 도달여부를 검증 후 제거가 되어야 하면 제거.
		/// @param obj 타겟 Ball
		/// @param CanRemoveNum ball이 제거되야 하는지 확인
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void checkRemove(ZumaBall obj, int CanRemoveNum)
		{
		/* @fn checkRemove
		 * @brief ball이 제거되어야 하느냐 아니냐
		 * ball이 임계점에 도달여부를 검증 후 제거가 되어야 하면 remove_ball 함수를 호출한다.
		 */
			var arr = new List<ZumaBall>();
			arr.Add(obj);
			
			// 오른쪽 탐색
			var right = obj.right;
			// The run grows outward from obj while colours match, skipping balls already being
			// removed.
			while(right != null && obj.type == right.type && !right.removing){
				arr.Add(right);
				right = right.right;
			}
			
			// 왼쪽 탐색
			var left = obj.left;
			while(left != null && obj.type == left.type && !left.removing){
				// Left matches go to the front, so arr stays in chain order; remove_ball reads
				// arr[0] and the last entry as the run's ends.
				arr.Insert(0, left);
				left = left.left;
			}
			
			// 파괴가 가능한지 확인
			if(arr.Count > CanRemoveNum){ // 파괴 하는 통로를 만듬
				var remove = new ZumaBallRemove();
				remove.tgt_remove_num = 0;
				// The id is 0 to 65534, since the int overload of Random.Range excludes its
				// maximum.
				remove.id = Random.Range(0, 65535); // 이거 중복될거같은데 iced coffe 한잔 콜?
				remove.remove_array = arr;
				remove_arr_array[remove.id] = remove;
				// 파괴의 통로가 만들어짐
				for(int i = 0; i < arr.Count; ++i){ // 위에서 만든 통로를 set 해줌
					arr[i].remove_id = remove.id;
					remove_movie_end(arr[i].remove_id); // 해당 부분이 movie 끝 부분
					myGrid.pop(arr[i]._x, arr[i]._y, arr[i], "tgt_ball");
					arr[i].removing = true;
				}
			}
		}

		/// <summary>
		/// @brief a와 b의 거리 구하기
		/// @details a와 b의 거리를 이용해서 제거해야할 공들을 판단하는 함수에서 이용?
		/// @param mc0 a
		/// @param mc1 b
		/// @retval 두 변수 사이의 차이 값을 반환
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private float mcDistance(ZumaBall mc0, ZumaBall mc1)
		{
			/* @fn mcDistance
			 * @brief mc0과 mc1의 거리 구하기.
			 * mc0과 mc1의 거리를 구하여 각각의 mc들의 임계점에 도달했는지 파악한다.
			 */
			float dist_x = mc0._x - mc1._x;
			float dist_y = mc0._y - mc1._y;
			return Mathf.Sqrt(dist_x * dist_x + dist_y * dist_y);
		}
		
		/// <summary>
		/// @brief a와 b의 거리 구하기
		/// @details a와 b의 거리를 이용해서 제거해야할 공들을 판단하는 함수에서 이용.  자세한 정보는 모름.
		/// @param mc0 a
		/// @param mc1 b
		/// @retval 두 변수 사이의 차이 값을 반환
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private float mcDistance2(ZumaBall mc0, ZumaBall mc1)
		{
			/* @fn mcDistance
			 * @brief mc0과 mc1의 거리 구하기.
			 * 포지션{a,b}를 구해서  mc0과 mc1의 거리를 구하여 각각의 mc들의 임계점에 도달했는지 파악한다.
			 */
			return Mathf.Abs(mc0.pos - mc1.pos);
		}

		/// <summary>
		/// @brief movie가 제거 되는 시점의 id 파악
		/// @details 각각의 id별로 해당 변수를 이용해서 movie가 다 끝났는지 확인하고 
		/// 끝나지 않았으면 movie를 틀어준다.
		/// @param id removing 된 것들을 저장하고 있는 변수
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void remove_movie_end(int id)
		{
			// Each call counts one finished ball, and the group is removed on the call for its
			// last ball. With three balls the counter goes 0, 1, 2, and the third call runs
			// remove_ball.
			if(remove_arr_array[id].remove_array.Count > remove_arr_array[id].tgt_remove_num + 1){
				remove_arr_array[id].tgt_remove_num++;
			} else {
				remove_ball(id);
			}
		}
		
		/// <summary>
		/// @brief 개별 ball에 대해서 제거 작업
		/// @details 이벤트 발생 시 그에 맞는 작업을 처리해 준다.
		/// @param obj ball
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void remove_one(ZumaBall obj)
		{
			/* @fn remove_one
			 * @brief 개별 ball에 대해서 제거 작업
			 * 이벤트 발생 시 그에 맞는 작업을 처리한다. 
			 */
			var remove = new ZumaBallRemove();
			remove.tgt_remove_num = 0;
			remove.id = Random.Range(0, 65535);
			remove.remove_array = new List<ZumaBall>();
			remove.remove_array.Add(obj);
			remove_arr_array[remove.id] = remove;
			
			// 파괴의 통로가 만들어짐
			obj.remove_id = remove.id;
			// A one-ball group reaches remove_ball within this call.
			remove_movie_end(obj.remove_id); // 이 부분이 movie가 끝나는 부분
			obj.removing = true;

			myGrid.pop(obj._x, obj._y, obj, "tgt_ball");
		}
		
		/// <summary>
		/// @brief 공 loof
		/// @details ball이 도달해야될 변수에 도달할 수 있도록 구현.
		/// 이밖에 goback, dir_bool boom_bool 등의 것들을 처리해줌
		/// @param id 타겟 ball의 ID
		/// @ingroup LovYa-Kiss
		/// @date 2015. 08. 29
		/// @version LovYa&Kiss 1.0
		/// </summary>
		private void remove_ball(int id)
		{
			// 타겟 ball id는 삭제해야할 공의 목록을 가지고 있는 변수
			var arr = remove_arr_array[id].remove_array;
			remove_arr_array[id] = null; // 파괴되었기 때문에 null;
			
			// left/right are touching neighbours and link_left/link_right join separate segments.
			// Both null means the run was a whole segment, so the segment list is spliced around
			// it.
			ZumaBall first_remove = arr[0];
			ZumaBall last_remove = arr[arr.Count - 1];
			ZumaBall left = first_remove.left;
			ZumaBall right = last_remove.right;
			if(left == null && right == null) {
				if(first_remove.link_left != null) {
					first_remove.link_left.link_right = last_remove.link_right;
				}
				
				if(last_remove.link_right != null) {
					last_remove.link_right.link_left = first_remove.link_left;
				}
				
				if(first_remove == firstBall) {
					firstBall = last_remove.link_right;
				}
			} else if(left == null) {
				right.left = null;
				right.link_left = first_remove.link_left;
				
				if(right.link_left != null) {
					right.link_left.link_right = right;
				}
				
				if(first_remove == firstBall) {
					firstBall = right;
				}
			} else if(right == null) {
				left.right = null;
				left.link_right = last_remove.link_right;
				if(left.link_right != null) {
					left.link_right.link_left = left;
				}
			} else {
				// Run inside a segment: it splits into two segments linked to each other.
				left.right = null;
				right.left = null;
				
				left.link_right = right;
				right.link_left = left;
			}
			
			// Scaled by the number removed; three balls pass goal * 3.
			setGoal(goal * arr.Count);

			for(int i = 0; i < arr.Count; ++i){
				if(arr[i].checkTag) {
					if(arr[i].tag == "goback") {
						forward_bool = false;
						forward_num = 0;
						int grayBall = Random.Range(0, 255);
						Debug.Log("Go Back");
					} else if(arr[i].tag == "dir") {
						dir_bool = true;
						dir_num = 0;
						int yellowBall = Random.Range(0, 255);
						Debug.Log("Dir");
					} else if(arr[i].tag == "boom") {
						boom_bool = true;
						boom_lock_times = 0;
						ball_boom(arr[i]);
						int purpleBall = Random.Range(0, 255);
						Debug.Log("Boom");
					}
				}
				balls_num -= 1;
				
				type_num_array[arr[i].type] -= 1;
			
				Destroy(arr[i].thisGameObject); // 이 부분은 movie가 끝나면 삭제가 일어나는 부분
				break_array_pop(arr[i]);
				
				/// superBall 여부에 따라서 tgt_ball 카운트 다운
				if(tgt_num >= tgt_totalNum && (balls_num < 10)) {
					while(type_num_array[ball.type] == 0 && (balls_num != 0 && superBall == false)) {
						ball.type = Random.Range(0, tgt_type) + 1;
						center_mc.nextBall.type = ball.type;
						center_mc.nextBall.gotoAndStop(ball.type);
					}
				}
			}
			
			/** 마지막으로 지워진 공이랑 인접한 공도 고급 목록에 넣는 부분(51과 관련 있다고 예상) */
			if(right != null && !right.removing) { // 이 부분에서 null을 check함
				// A right segment whose linked left neighbour has the same colour gets a goback
				// speed.
				if(right.link_left != null && right.type == right.link_left.type) {
					right.goback_speed = init_goback_speed;
				} else {
					right.goback_speed = 0f;
				}
				break_array.Add(right); // 이후 break_check할 고급목록에 넣음
			}
		}

		//boom 의 ratio 참조
		private void ball_boom(ZumaBall boom_obj)
		{
			if(firstBall != null && boom_obj != null) {
				ZumaBallRemove boom_remove;
				var tempBall = firstBall;
				var remove_id = Random.Range(0, 65535);
				/// 폭발 확률 계산할 떄 필요로 하는 distance 계산하는 함수
				if(mcDistance(boom_obj, tempBall) < boom_area) {
					boom_remove = new ZumaBallRemove();
					boom_remove.tgt_remove_num = 0;
					boom_remove.id = remove_id;
					boom_remove.remove_array = new List<ZumaBall>();
					boom_remove.remove_array.Add(tempBall);
					remove_arr_array[remove_id] = boom_remove;
					tempBall.remove_id = remove_id;
					tempBall.checkTag = false;
					remove_movie_end(tempBall.remove_id);
					myGrid.pop(tempBall._x, tempBall._y, tempBall, "tgt_ball");
					tempBall.removing = true;
				}

				// Walks the whole chain, inside segments by right and across gaps by link_right.
				while(tempBall.right != null || tempBall.link_right != null) {
					if(tempBall.right != null) {
						tempBall = tempBall.right;
					} else if(tempBall.link_right != null) {
						tempBall = tempBall.link_right;
					}
					
					if(mcDistance(boom_obj, tempBall) < boom_area) {
						remove_id = Random.Range(0, 65535);
						boom_remove = new ZumaBallRemove();
						boom_remove.tgt_remove_num = 0;
						boom_remove.id = remove_id;
						boom_remove.remove_array = new List<ZumaBall>();
						remove_arr_array[remove_id] = boom_remove;
						// Cleared so a special ball caught in the blast does not fire its own
						// effect.
						tempBall.checkTag = false;
						tempBall.remove_id = remove_id;
						remove_arr_array[remove_id].remove_array.Add(tempBall);
						remove_movie_end(tempBall.remove_id);
						myGrid.pop(tempBall._x, tempBall._y, tempBall, "tgt_ball");
						tempBall.removing = true;
					}
				}
			}
		}
	}

	public class ZumaPosition
	{
		public float x, y;
		public float rotation;
		public float dx, dy, dz, dr;
	}
	
	public class ZumaPara
	{
		public int tgt_totalNum;
		public int tgt_speed;
		public int min_speed;
		public int speed_a;
		public int tgt_type;
		public int tgt_same_base;
		public int tgt_same_change;
		public int tagTime;
		public int superBall_rnd;
	}


	public class ZumaGrid
	{
		// @fn Grid
		// @brief 격자 타입에 따라 Grid 생성
		/// 변수 할당을 통한 객체 초기화 (factory 역할 수행).
		public void Grid(int getGrid_width, int getXNum, int getYNum, ZumaArea[][] getArea) {
			grid_width = getGrid_width;
			xNum = getXNum;
			yNum = getYNum;
			area = getArea;
		}
		
		// @var area 격자 셀
		public ZumaArea[][] area;
		public int grid_width;
		public int xNum;
		public int yNum;
		
		// @fn pop
		// @brief 파괴할 볼의 Grid 정보를 배열에서 지움
		public void pop(float getX, float getY, ZumaBall getBall, string getString) {
			// The +500 offset keeps coordinates down to -500 cells on non-negative indices. x = 85
			// with width 40 gives 502.
			int tx = (int)getX / grid_width + 500;
			int ty = (int)getY / grid_width + 500;
			area[tx][ty].tgt_ball.Remove(getBall);
		}
		
		// @fn push
		// @brief 이동한 볼의 Grid 정보를 배열에 추가
		public void push(float getX, float getY, ZumaBall getBall, string getString) {
			int tx = (int)getX / grid_width + 500;
			int ty = (int)getY / grid_width + 500;
			area[tx][ty].tgt_ball.Add(getBall);
		}
	}
	

	public class ZumaArea
	{
		/// Grid 2차원 배열에서의 셀
		
		// @var tgt_ball ZumaBall 리스트
		public List<ZumaBall> tgt_ball;
	}
	
	/// <summary>
	/// Balls removed together. tgt_remove_num counts those already finished.
	/// </summary>
	public class ZumaBallRemove
	{
		public int id;
		public int tgt_remove_num;
		public List<ZumaBall> remove_array;
	}
}
