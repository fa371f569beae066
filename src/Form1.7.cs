/*
 * Handles mouse input on the form's panels. A click on the program list picks a program and clip,
 * refreshes the views and starts playback. A right click then opens a small menu to delete, move,
 * edit, copy or paste the picked item. The wheel scrolls whichever panel MouseOverControl names,
 * or changes the zoom between 0 and 4, and the enter and leave handlers keep that field current.
 * The remaining handlers open the frame and clock dialogs and release designer components on
 * dispose.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using WMPLib;

namespace QP_V4
{
	public partial class Form1 : Form
	{
		private void pictureBox3_MouseDown(object sender, MouseEventArgs e)
		{
			// timer1 is stopped first and is not restarted anywhere in this method.
			timer1.Stop();
			bool programma=false;
			// Row index from the click height: Tree draws row i from y = 25 + 20i, after a 25-pixel
			// header. Y=70 gives (70-25)/20 = 2. Integer division truncates toward zero, so Y from 6
			// to 44 all give row 0.
			int line=(e.Location.Y-25)/20;
			
			// While Prj.Remote is above zero, the top row belongs to the clock. Clicking it opens
			// the menu with buttons 2 to 6 hidden, and code 1 turns remote mode off.
			if (Prj.Remote>0) {
				if (line==0) {
					Form_MouseRight frm = new Form_MouseRight();
					frm.Location = new Point(Cursor.Position.X -5, Cursor.Position.Y -10);
					frm.toolStripButton2.Visible=false;
					frm.toolStripButton3.Visible=false;
					frm.toolStripButton4.Visible=false;
					frm.toolStripButton5.Visible=false;
					frm.toolStripButton6.Visible=false;
					frm.Width=20;
					frm.toolStrip1.BackColor=Color.Beige;
					if (frm.ShowDialog() == DialogResult.OK) {
						if (frm.code == 1) {
							Prj.Remote=0;
						}
					}
					frm.Dispose();
					// The clock row is not a program row, so nothing else is selected.
					Tree();
					return;
				} else {
					// Other rows move up by one, so the count below matches program and clip rows
					// only.
					line--;
				}
			}
			
			int line_count=0;
			// Rows start at the scrolled-to program. Each active program takes one row, followed
			// by one row per clip with a film path, as Tree draws them.
			for (int i = vScrollBar2.Value; i < Fixa; i++) {
				if (Prj.Prog_Active[i] == 1) {
					if (line==line_count) {
						// programma marks a program-row hit. A click below the last row matches
						// nothing, so P_Indx and M_Indx keep their earlier values.
						P_Indx=i;
						programma=true;
					}
					line_count++;
					for (int k = 0; k < Fixa; k++) {
						if (!string.IsNullOrEmpty(MOV[i, k].dir)) {
							if (line==line_count) {
								M_Indx=k;
								P_Indx=i;
								i=Fixa;
								k=Fixa;
							}
							line_count++;
						}
					}
				}
			}
			
			vScrollBar1_Enshore_Visable();
			Tree();
			Update_pictureBox2();
			Update_Rect(P_Indx,M_Indx);
			Play(0,P_Indx);
			
			if (e.Button == MouseButtons.Right) {
				Form_MouseRight frm = new Form_MouseRight();
				frm.Location = new Point(Cursor.Position.X -5, Cursor.Position.Y -10);
				// A program row gets a narrow menu with buttons 4 and 5 hidden. A clip row gets
				// the full menu.
				if (P_Indx>=0 && programma) {
					frm.toolStripButton4.Visible=false;
					frm.toolStripButton5.Visible=false;
					frm.Width=50;
					frm.toolStrip1.BackColor=Color.Beige;
					if (frm.ShowDialog() == DialogResult.OK) {
						if (frm.code == 1) {
							PROG_DEL();
						}
						if (frm.code == 2) {
							PROG_UP();
						}
						if (frm.code == 3) {
							PROG_DOWN();
						}
						if (frm.code == 6) {
							MOV_PASTE();
						}
					}
				} else if (P_Indx>=0 && !programma && M_Indx>-1) {
					if (frm.ShowDialog() == DialogResult.OK) {
						if (frm.code == 1) {
							MOV_Delete();
						}
						if (frm.code == 2) {
							MOV_UP();
						}
						if (frm.code == 3) {
							MOV_DOWN();
						}
						if (frm.code == 4) {
							MOV_EDIT();
						}
						if (frm.code == 5) {
							MOV_COPY();
						}
						if (frm.code == 6) {
							MOV_PASTE();
						}
					}
				}
				frm.Dispose();
			}
			// The list is redrawn and played again because the menu action may have changed
			// programs or clips.
			Tree();
			Update_pictureBox2();
			Play(0,P_Indx);
		}
		
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			timer1.Stop();
			
			if (MouseOverControl == "pictureBox2") {
				// Each wheel event moves exactly one step whatever the size of Delta, and the move
				// is held within 0 and Maximum.
				if (e.Delta < 0) {
					if (vScrollBar1.Value < vScrollBar1.Maximum) {
						vScrollBar1.Value+=1;
					}
				}
				if (e.Delta > 0) {
					if (vScrollBar1.Value > 0) {
						vScrollBar1.Value-=1;
					}
				}
				// vs is set to the new bar value before pictureBox2 is redrawn.
				vs=vScrollBar1.Value;
				Update_pictureBox2();
			}
			if (MouseOverControl == "pictureBox3") {
				if (e.Delta < 0) {
					if (vScrollBar2.Value < vScrollBar2.Maximum) {
						vScrollBar2.Value+=1;
					}
				}
				if (e.Delta > 0) {
					if (vScrollBar2.Value > 0) {
						vScrollBar2.Value-=1;
					}
				}
				Tree();
				Update_pictureBox2();
			}
			if (MouseOverControl == "panel2" || MouseOverControl == "pictureBox1") {
				// Wheel up zooms in one level and wheel down zooms out, within 0 to 4.
				if (e.Delta > 0) {
					if (Prj.Zoom<4) {
						Prj.Zoom++;
					}
				}
				if (e.Delta < 0) {
					if (Prj.Zoom>0) {
						Prj.Zoom--;
					}
				}
				Update_Zoom();
			}
		}
		
		void pictureBox2_MouseEnter(object sender, EventArgs e)
		{
			MouseOverControl = "pictureBox2";
			pictureBox2.Focus();
		}
		void pictureBox3_MouseEnter(object sender, EventArgs e)
		{
			MouseOverControl = "pictureBox3";
			pictureBox3.Focus();
		}
		void panel2_MouseEnter(object sender, EventArgs e)
		{
			MouseOverControl = "panel2";
			panel2.Focus();
		}
		void pictureBox1_MouseEnter(object sender, EventArgs e)
		{
			MouseOverControl = "pictureBox1";
			pictureBox1.Focus();
		}
		void pictureBox2_MouseLeave(object sender, EventArgs e)
		{
			MouseOverControl = "";
		}
		void pictureBox3_MouseLeave(object sender, EventArgs e)
		{
			MouseOverControl = "";
		}
		void panel2_MouseLeave(object sender, EventArgs e)
		{
			MouseOverControl = "";
		}
		void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			MouseOverControl = "";
		}
		
		void CadreDoortoolStripMenuItem2_Click(object sender, EventArgs e)
		{
			Form_Cadre frm = new Form_Cadre();
			if (frm.ShowDialog() == DialogResult.OK) {
			}
			frm.Dispose();
		}

		void toolTime_Click(object sender, EventArgs e)
		{
			Form_Clock frm = new Form_Clock();
			// The clock dialog opens only when Prj.MainBord is above 3. With remote off, RemoteReg
			// is reset to 2 before the dialog reads it. OK turns remote on and takes the dialog's
			// RemoteReg.
			if (Prj.MainBord > 3) {
				if (Prj.Remote == 0) {
					Prj.RemoteReg=2;
				}
				frm.Prj_Remote = Prj.Remote;
				frm.Prj_RemoteReg = Prj.RemoteReg;
				if (frm.ShowDialog() == DialogResult.OK) {
					Prj.Remote = 1;
					Prj.RemoteReg = frm.Prj_RemoteReg;
					Tree();
				}
			}
			frm.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, and the base class is disposed
			// last in every case.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
