using System;

using System.Collections;
using T3D = Tekla.Structures.Geometry3d;



namespace ZENRERIX
{

	/// <summary>
	/// Static 2D point, line and polygon helpers. The side tests read only X and Y.
	/// </summary>
	public sealed class 平面图形
	{
		
		/// <summary>
		/// 取点在线段的位置
		///  1为起点,2为终点,-1在线段内,-2在线段的延长线上,3,4分别为两侧
		/// </summary>
		/// <param name="线起点"></param>
		/// <param name="线终点"></param>
		/// <param name="判断点"></param>
		/// <param name="精度">精度近似为0，认为该点在线上</param>
		/// <returns></returns>
		public static int 取点在线段的位置(T3D.Point 线起点,T3D.Point 线终点,T3D.Point 判断点,double 精度=0)
		{
			double x1=线起点.X;
			double y1=线起点.Y;
			double x2=线终点.X;
			double y2= 线终点.Y;
			double x3=判断点.X;
			double y3=判断点.Y;
			
			// The tolerance is made non-negative, so a negative argument acts like its magnitude.
			精度=Math.Abs(精度);
			
			// Endpoints are tested first, so a point on an endpoint returns 1 or 2 and never -1.
			// Distances are rounded to whole units before the compare, so with tolerance 0 a gap
			// of 0.4 still counts as a hit.
			if(Math.Round((new UPoint(线起点)-new UPoint(判断点)).Length)<=精度)
			{
				return 1;
			}
			if(Math.Round((new UPoint(线终点)-new UPoint(判断点)).Length)<=精度)
			{
				return 2;
			}
			
			
			// A vertical line has no slope, so it is handled apart from the y = k*x + b branch.
			if(x1==x2)
				{
					if(Math.Round(Math.Abs(x1-x3))<=精度)
					{
						// The product is positive only when y3 lies strictly between y1 and y2.
						// For example, y1=0, y3=2, y2=5 gives 2*3=6.
						if((y1-y3)*(y3-y2)>0)
						{
							return -1;
						}
						else
						{
							return -2;
						}
					}
					else if((y2-y1)*(x3-x1)<0)
					{
						return 3;
					}
					else
					{
						return 4;
					}
				}
				else
				{
					// Slope-intercept form. For example, (0,0)-(4,2) gives k=0.5 and b=0, so for
					// the point (2,3) y差 = 1-3 = -2.
					double k=(y2-y1)/(x2-x1);
					double b=y1-k*x1;
					double y=k*x3+b;
					double y差=y-y3;
					

					if(Math.Round(new ULine(new UPoint(线起点),new UPoint(线终点)).取距离(new UPoint(判断点)))<=精度)
					{
						if((x2-x3)*(x3-x1)>0)
						{
							return -1;
						}
						else
						{
							return -2;
						}
					}
					else if(y差*(x2-x1)<0)
					{
						// Reached when y差*(x2-x1) is negative. The factor (x2-x1) ties the side to
						// the direction of travel: (0,0)→(4,2) puts (2,3) on side 3, and
						// (4,2)→(0,0) puts it on side 4.
						return 3;
					}
					else
					{
						return 4;
					}
				}
			
			
			
			
		}



		
		/// <summary>
		/// 取点在线的位置
		///  0在直线上,两侧分别为1和-1
		/// </summary>
		/// <param name="线起点"></param>
		/// <param name="线终点"></param>
		/// <param name="判断点"></param>
		/// <returns></returns>
		
		public static int 取点在线的位置(T3D.Point 线起点,T3D.Point 线终点,T3D.Point 判断点)
		{
			// Returns 0, the "on the line" code, whenever Program.allow is false.
			if (!Program.allow)
            return 0;
			double x1=线起点.X;
			double y1=线起点.Y;
			double x2=线终点.X;
			double y2= 线终点.Y;
			double x3=判断点.X;
			double y3=判断点.Y;
			
			// The distance is rounded, so a point less than half a unit from the line counts as on
			// it.
			if(Math.Round(new ULine(new UPoint(线起点),new UPoint(线终点)).取距离(new UPoint(判断点)))==0)
			{
				return 0;
			}
			if(x1==x2)
				{
					if((y2-y1)*(x3-x1)<0)
					{
						return 1;
					}
					else
					{
						return -1;
					}
				}
				else
				{
					double k=(y2-y1)/(x2-x1);
					double b=y1-k*x1;
					double 直点距离=k*x3+b;
					double y差=直点距离-y3;
					
					// Same sign rule as 取点在线段的位置, except the sides are 1 and -1 instead of 3 and
					// 4.
					if(y差*(x2-x1)<0)
					{
						return 1;
					}
					else
					{
						return -1;
					}
				}
			
			
			
			
		}
		
		
		
		/// <summary>
		/// 取点在线的投影位置
		/// </summary>
		/// <param name="线起点"></param>
		/// <param name="线终点"></param>
		/// <param name="判断点"></param>
		/// <returns></returns>
		public static T3D.Point 取点在线的投影位置(T3D.Point 线起点,T3D.Point 线终点,T3D.Point 判断点)
		{
			double x1=线起点.X;
			double y1=线起点.Y;
			double x2=线终点.X;
			double y2= 线终点.Y;
			double x3=判断点.X;
			double y3=判断点.Y;
			
			// Starts from a copy of the point, so Z is kept as is and only X and Y are projected.
			T3D.Point newPoint=new T3D.Point(x3,y3,判断点.Z);
			// A line whose two points coincide collapses the projection to that point.
			if(x1==x2&&y1==y2)
			{
				newPoint.X=x1;
				newPoint.Y=y1;
				return newPoint;
			}
			if(x1==x2)
			{
				newPoint.X=x1;
				return newPoint;
			}
			if(线起点.Y==线终点.Y)
			{
				newPoint.Y=y1;
				return newPoint;
			}
			else
			{
				// Foot of the perpendicular. For example, with the line y = x (k=1, b=0) and the
				// point (2,0): X = (0-0+2)/2 = 1 and Y = 1.
				double k=(y2-y1)/(x2-x1);
				double b=y1-k*x1;
				//直线方程为 y=k*x+b，求垂足
				newPoint.X=((y3*k)-(b*k)+x3)/(1+(k*k));
				newPoint.Y=(k*newPoint.X)+b;
				return newPoint;
			}
		}
		
		
		
		
		
		
		
		
		/// <summary>
		/// 取点在多边形上的位置
		/// </summary>
		/// <param name="多边形点集"></param>
		/// <param name="判断点"></param>
		/// <param name="精度">精度近似为0，认为该点在多边形上</param>
		/// <returns></returns>
		public static int 取点在多边形上位置(System.Collections.ArrayList 多边形点集,T3D.Point 判断点,double 精度=0d)
		{
			// Works on a copy with the first vertex appended, so the closing edge is tested and
			// the caller's list is untouched. An empty list throws.
			ArrayList arrPoints=new ArrayList(多边形点集);
            arrPoints.Add(arrPoints[0]);
            for(int i=1;i<=arrPoints.Count;i++)
            {
            	T3D.Point p1=arrPoints[i-1] as T3D.Point;
            	T3D.Point p2;
            	if((i)==arrPoints.Count)
            	{
            		p2=arrPoints[0]as T3D.Point;
            	}
            	else
            	{
            		p2=arrPoints[i]as T3D.Point;
            	}
            	
            	// Returns the 1-based index i when the point is the start vertex of edge i, i+1
            	// when it is the end vertex, -i when it lies inside edge i, and 0 when it is on no
            	// edge. The first matching edge wins.
            	int 位置=取点在线段的位置(p1,p2,判断点,精度);
            	if(位置==1)
            	{
            		return i;
            	}
            	if(位置==2)
            	{
            		return i+1;
            	}
            	if(位置==-1)
            	{
            		return -i;
            	}
            	
            	
            	
            }
            
            return 0;
		}
		
		
		/// <summary>
		/// 取线路径方向，return 1顺时针, -1 逆时针，0不确定
		/// </summary>
		/// <param name="多边形点集"></param>
		/// <returns></returns>
		public static int 取多边形路径方向(System.Collections.ArrayList 多边形点集)
		{
			ArrayList arrPoints=多边形点集;
            
            T3D.Point oP=arrPoints[0] as T3D.Point;
            T3D.Point nP;
            double stX=oP.X;
            int stLocation=1;
            // Picks the vertex with the largest X, on ties the lowest: a corner of the outline's
            // hull. The turn at that vertex then gives the direction.
            for(int i=1;i<=arrPoints.Count;i++)
            {
            	oP=arrPoints[i-1] as T3D.Point;
            	if(stX<oP.X||stX==oP.X&&oP.Y<(arrPoints[stLocation-1] as T3D.Point).Y)
            	{
            		stX=oP.X;
            		stLocation=i;
            	}
            }
            
            // stLocation is 1-based. For the first vertex the predecessor wraps to the last
            // vertex; for the last vertex the successor wraps to the first.
            if(stLocation==1)
            {
            	oP=arrPoints[arrPoints.Count-1] as T3D.Point;
            	nP=arrPoints[stLocation] as T3D.Point;
            }
            else if(stLocation==arrPoints.Count)
            {
            	oP=arrPoints[arrPoints.Count-2] as T3D.Point;
            	nP=arrPoints[0] as T3D.Point;
            }
            else
            {
            	oP=arrPoints[stLocation-2] as T3D.Point;
            	nP=arrPoints[stLocation] as T3D.Point;
            }
            
            // A right turn (negative cross product) at that vertex means clockwise (1). No turn
            // gives 0.
            T3D.Point sP=arrPoints[stLocation-1] as T3D.Point;
            double 转向=(sP.X-oP.X)*(nP.Y-sP.Y)-(sP.Y-oP.Y)*(nP.X-sP.X);
            if(转向<0)
            {
            	return 1;
            }
            else if(转向>0)
            {
            	return -1;
            }
            else
            {
            	return 0;
            }
		}
		
		
		/// <summary>
		/// 拆分多边形为两部分
		/// </summary>
		/// <param name="多边形点集"></param>
		/// <param name="拆分线点集">拆分线</param>
		/// <param name="多边形点集1">第一多边形结果点集</param>
		/// <param name="多边形点集2">第二多边形结果点集</param>
		/// <returns></returns>
		public static bool 取拆分多边形2D(System.Collections.ArrayList 多边形点集,System.Collections.ArrayList 拆分线点集,out System.Collections.ArrayList 多边形点集1,out System.Collections.ArrayList 多边形点集2)
		{
			// Both outputs stay empty lists whenever the method returns false.
			多边形点集1=new ArrayList();
			多边形点集2=new ArrayList();
			
			
			if(拆分线点集.Count<2)//拆分线至少为2
			{
				return false;
			}
			else
			{
				//第一个拆分点
				T3D.Point p1=拆分线点集[0] as T3D.Point;
				//最后一个拆分点
				T3D.Point p2=拆分线点集[拆分线点集.Count-1] as T3D.Point;
				// Both ends of the split line must lie on the boundary. The codes are those of
				// 取点在多边形上位置: a positive value is a vertex, a negative value is an edge, and 0 is
				// off the boundary.
				int n1=取点在多边形上位置(多边形点集,p1,0);//第一拆分点在多边形上的位置
				int n2=取点在多边形上位置(多边形点集,p2,0);//第二拆分点在多边形上的位置
				
				if(n1==0||n2==0)
				{
					return false;
				}
				else
				{
				
					//交换位置
					if(Math.Abs(n1)>Math.Abs(n2)||Math.Abs(n1)==Math.Abs(n2)&&n1<0&&T3D.Distance.PointToPoint(多边形点集[-n1-1] as T3D.Point,p1)>T3D.Distance.PointToPoint(多边形点集[-n1-1] as T3D.Point,p2))
					{
						// Orders the ends so n1 comes earlier along the boundary, or, inside one
						// edge, nearer its start. The split line is reversed in place to match,
						// which also changes the caller's list.
						int n=n1;
						n1=n2;
						n2=n;
						拆分线点集.Reverse();
					}
					//做多边形点集1
					多边形点集1=new ArrayList(多边形点集.GetRange(0,Math.Abs(n1)));
					if(n1>0)
					{
						if(n2>0)
						{
							if(拆分线点集.Count>=3)
							{
								多边形点集1.AddRange(new ArrayList(拆分线点集.GetRange(1,拆分线点集.Count-2)));
							}
							多边形点集1.AddRange(new ArrayList(多边形点集.GetRange(n2-1,多边形点集.Count-n2+1)));
							
						}
						 if(n2<0)
						{
							多边形点集1.AddRange(new ArrayList(拆分线点集.GetRange(1,拆分线点集.Count-1)));
							if(多边形点集.Count>-n2)
							{
								多边形点集1.AddRange(new ArrayList(多边形点集.GetRange(-n2,多边形点集.Count+n2)));
							}
						}
						
					}
					if(n1<0)
					{
						if(n2>0)
						{
							多边形点集1.AddRange(new ArrayList(拆分线点集.GetRange(0,拆分线点集.Count-1)));
							多边形点集1.AddRange(new ArrayList(多边形点集.GetRange(n2-1,多边形点集.Count-n2+1)));
						}
						if(n2<0)
						{
							多边形点集1.AddRange(new ArrayList(拆分线点集));
							if(多边形点集.Count>-n2)
							{
								多边形点集1.AddRange(new ArrayList(多边形点集.GetRange(-n2,多边形点集.Count+n2)));
							}
						}
					}
					
					
					// Reversed again so the second part follows the split line back from n2 to n1.
					拆分线点集.Reverse();
					//做多边形点集2
					if(n1>0)
					{
						// The boundary between the two ends. For example, n1=2 and n2=5 take
						// vertices 2..5 via GetRange(1,4).
						多边形点集2=new ArrayList(多边形点集.GetRange(n1-1,Math.Abs(n2)-Math.Abs(n1)+1));
						if(n2>0)
						{
							if(拆分线点集.Count>=3)
							{
								多边形点集2.AddRange(new ArrayList(拆分线点集.GetRange(1,拆分线点集.Count-2)));
							}
						}
						if(n2<0)
						{
							多边形点集2.AddRange(new ArrayList(拆分线点集.GetRange(0,拆分线点集.Count-1)));
						}
					}
					if(n1<0)
					{
						多边形点集2=new ArrayList(多边形点集.GetRange(-n1,Math.Abs(n2)-Math.Abs(n1)));
						if(n2>0)
						{
							多边形点集2.AddRange(new ArrayList(拆分线点集.GetRange(1,拆分线点集.Count-1)));
						}
						if(n2<0)
						{
							多边形点集2.AddRange(new ArrayList(拆分线点集.GetRange(0,拆分线点集.Count)));
						}
					}
					
				}
				
			}
			
			
			return true;
		}
		
		/// <summary>
		///组合多边形
		/// </summary>
		/// <param name="多边形点集1"></param>
		/// <param name="多边形点集2"></param>
		/// <param name="判断点1">多边形点集1的固有点</param>
		/// <param name="判断点2">多边形点集2的固有点</param>
		/// <param name="合并多边形点集"></param>
		/// <returns></returns>
		public static bool 取组合多边形2D(System.Collections.ArrayList 多边形点集1,System.Collections.ArrayList 多边形点集2,T3D.Point 判断点1,T3D.Point 判断点2,out System.Collections.ArrayList 合并多边形点集)
		{
			// Copies, so the reversals below do not touch the caller's lists.
			ArrayList 多点1=new ArrayList(多边形点集1);
			ArrayList 多点2=new ArrayList(多边形点集2);
			
			ArrayList 拆分多边形点集1,拆分多边形点集2;
			ArrayList 拆分多边形点集3,拆分多边形点集4;
			ArrayList 拆分线;
			
			
			合并多边形点集=new ArrayList() ;
			
			
			T3D.Point newStPoint=null;
			T3D.Point newEdPoint=null;
			T3D.Point mp1,mp2;
			
            
			// Puts polygon 1 into a non-clockwise order and polygon 2 into a non-anticlockwise
			// order before the crossing search.
			if(取多边形路径方向(多点1)==1)
			{
				多点1.Reverse();
			}
			if(取多边形路径方向(多点2)==-1)
			{
				多点2.Reverse();
			}
			
			for(int i=1;i<=多点1.Count;i++)
            {
            	mp1=多点1[i-1] as T3D.Point;
            	if(i==多点1.Count)
            	{
            		mp2=多点1[0] as T3D.Point;
            	}
            	else
            	{
            		mp2=多点1[i]as T3D.Point;
            	}
            	for(int j=1;j<=多点2.Count;j++)
            	{
            		T3D.Point p21=多点2[j-1] as T3D.Point;
            		T3D.Point p22;
            		if(j==多点2.Count)
            		{
            			p22=多点2[0] as T3D.Point;
            		}
            		else
            		{
            			p22=多点2[j]as T3D.Point;
            		}
            		
            		// Parallel edges give no point; a crossing must lie within both edges, not on their extensions.
            		UPoint 交点=new ULine(new UPoint(mp1),new UPoint(mp2)).取直线交点(new ULine(new UPoint(p21),new UPoint(p22)));
            		newStPoint=(交点!=null&&取点在线段的位置(mp1,mp2,交点.ToTPoint())!=-2&&取点在线段的位置(p21,p22,交点.ToTPoint())!=-2)?交点.ToTPoint():null;
            		
            		if (newStPoint!=null)
            		{
            			break;
            		}
            	}
            	if (newStPoint!=null)
            	{
            		break;
            	}
            }
            
            // Without any crossing between the outlines, the merge fails and the output stays
            // empty.
            if(newStPoint==null)
            {
            	return false;
            }
            else
            {
            	多点1.Reverse();
            	多点2.Reverse();
            	
				// The second search walks both lists reversed, closing edges included, for a crossing other than the first.
				for(int i=1;i<=多点1.Count;i++)
	            {
	            	mp1=多点1[i-1] as T3D.Point;
	            	mp2=多点1[i%多点1.Count]as T3D.Point;
	            
	            	for(int j=1;j<=多点2.Count;j++)
	            	{
	            		T3D.Point p21=多点2[j-1] as T3D.Point;
	            		T3D.Point p22=多点2[j%多点2.Count]as T3D.Point;
	            		
	            		UPoint 交点=new ULine(new UPoint(mp1),new UPoint(mp2)).取直线交点(new ULine(new UPoint(p21),new UPoint(p22)));
	            		newEdPoint=(交点!=null&&!交点.是否相等(new UPoint(newStPoint))&&取点在线段的位置(mp1,mp2,交点.ToTPoint())!=-2&&取点在线段的位置(p21,p22,交点.ToTPoint())!=-2)?交点.ToTPoint():null;
	            		
	            		if (newEdPoint!=null)
	            		{
	            			break;
	            		}
	            	}
	            	if (newEdPoint!=null)
	            	{
	            		break;
	            	}
	            }
	            if(newEdPoint==null)
	            {
	            	return false;
	            }
            	
            	if(取多边形路径方向(多点1)==1)
				{
					多点1.Reverse();
				}
				if(取多边形路径方向(多点2)==1)
				{
					多点2.Reverse();
				}
				
				// The two crossings form a two-point split line shared by both polygons.
				拆分线=new ArrayList();
				拆分线.Add(newStPoint);
				拆分线.Add(newEdPoint);
            	
				
				取拆分多边形2D(多点1,拆分线,out 拆分多边形点集1,out 拆分多边形点集2);
				取拆分多边形2D(多点2,拆分线,out 拆分多边形点集3,out 拆分多边形点集4);
				
				int n1,n2,n3,n4;
				// Switches to the second piece when any of its vertices has the same position code
				// against the cut as 判断点1. Part 3 is chosen the same way for 判断点2.
				n1=取点在线段的位置(newStPoint,newEdPoint,判断点1);
				
				
				for(int i=1;i<=拆分多边形点集2.Count;i++)
				{
					mp2=拆分多边形点集2[i-1] as T3D.Point;
					
					if((取点在线段的位置(newStPoint,newEdPoint,mp2))==n1)
					{
						拆分多边形点集1=拆分多边形点集2;
						break;
					}
				}
				
				n2=取点在线段的位置(newStPoint,newEdPoint,判断点2);
				for(int i=1;i<=拆分多边形点集4.Count;i++)
				{
					mp2=拆分多边形点集4[i-1] as T3D.Point;
					if((取点在线段的位置(newStPoint,newEdPoint,mp2))==n2)
					{
						拆分多边形点集3=拆分多边形点集4;
						break;
					}
				}
				
				
				
				n1=取点在多边形上位置(拆分多边形点集1,newStPoint,0);
				n2=取点在多边形上位置(拆分多边形点集1,newEdPoint,0);
				n3=取点在多边形上位置(拆分多边形点集3,newStPoint,0);
				n4=取点在多边形上位置(拆分多边形点集3,newEdPoint,0);
				int m;
				// Sorts each pair so the smaller boundary position comes first.
				if(n1>n2)
				{
					m=n1;
					n1=n2;
					n2=m;
				}
				if(n3>n4)
				{
					m=n3;
					n3=n4;
					n4=m;
				}
				
				// Both pieces run anticlockwise, so they pass the shared cut in opposite directions.
				// Piece 1 is taken from the end of its cut edge round to its start; piece 3 then
				// follows from after the end of its cut edge to before its start. A cut edge is
				// n1->n2 when the positions are adjacent, else the closing edge n2->n1. The last point
				// taken from piece 3 is the start of its cut edge, already in, so it is dropped.
				n2=(n2==n1+1)?n2:n1;
				n4=(n4==n3+1)?n4:n3;
				合并多边形点集.AddRange(new ArrayList(拆分多边形点集1.GetRange(n2-1,拆分多边形点集1.Count-n2+1)));
				合并多边形点集.AddRange(new ArrayList(拆分多边形点集1.GetRange(0,n2-1)));
				合并多边形点集.AddRange(new ArrayList(拆分多边形点集3.GetRange(n4,拆分多边形点集3.Count-n4)));
				合并多边形点集.AddRange(new ArrayList(拆分多边形点集3.GetRange(0,n4-1)));
				合并多边形点集.RemoveAt(合并多边形点集.Count-1);
				return true;
            	
            	
            	
            }
		}
		
	}
		
		
		
	
	
}
