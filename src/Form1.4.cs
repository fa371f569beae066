/*
 * Handles the clip-adding, export, save and open commands of the main form. Every command works on
 * the shared grid MOV[program, clip], the Prj settings object and the selection pair
 * P_Indx/M_Indx. An import claims the first clip slot in row P_Indx whose Mode is null, names it
 * with the Prj.MoveIndex counter and then runs a converter dialog that writes the frame file. If
 * that dialog is cancelled, or throws and reaches Import_Failed, the slot, the counter and the
 * selection go back to how they were. Project_Open reads a fixed binary header followed by clip
 * records and rebuilds the slots and their frame files under the Work folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QP_V4
{
    // Represents the main form and application logic
    public partial class Form1 : Form
    {
        /// <summary>
        /// Ends an import that threw: gives back the slot it claimed and its name number, as a
        /// cancel does, brings the selection back to clip m of program p and shows message. With
        /// no free slot nothing was claimed, and the user is told the program is full.
        /// </summary>
        private void Import_Failed(int m, int p, string message)
        {
            // M_Indx equals Fixa only when the slot search went past the end of row P_Indx because
            // every slot there had a Mode, so no slot and no name number were taken.
            if (M_Indx == Fixa)
            {
                // The exception text is dropped here and replaced by the fixed full-program
                // message.
                message = "برنامه پر است";
            }
            else if (P_Indx >= 0)
            {
                // A negative P_Indx could not have indexed MOV, so only the counter step of a real
                // import is undone. Assigning a new instance resets every field of the slot, not
                // just the four that the cancel path clears.
                Prj.MoveIndex--;
                MOV[P_Indx, M_Indx] = new Mo();
            }
            // The saved selection is put back before the message box is shown, so the form's state
            // is settled while the dialog is open.
            M_Indx = m;
            P_Indx = p;
            MessageBox.Show(message);
        }

        /// <summary>
        /// Adds an image clip to row P_Indx. The steps run in this order: find a free slot, fill in
        /// its name and paths, create the folder, run Form_Converter_PIC, then either keep the slot
        /// and refresh or roll it back.
        /// </summary>
        private void imageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no working folder the command does nothing at all, not even show a message.
            if (Prj.Dir_Work != null)
            {
                // timer1 is stopped before any dialog opens. The cancel and failure paths in this
                // method do not start it again.
                timer1.Stop();
                // This checks only that some program has the active flag 1. The clip still goes
                // into row P_Indx, whatever that is.
                bool programSelected = Prj.Prog_Active.Any(p => p == 1);
                if (programSelected)
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Filter = "PIC Files(*.jpg; *.jpeg;  *.bmp)|*.jpg; *.jpeg;  *.bmp";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Kept so that a cancelled or failed conversion leaves the selection
                        // where it was.
                        int tempMIndx = M_Indx, tempPIndx = P_Indx;
                        try
                        {
                            // Linear search for the first slot with a null Mode. A cancelled or
                            // failed import sets Mode back to null, so that slot can be found
                            // again. If row P_Indx is full the loop stops at Fixa, and
                            // Import_Failed recognises that value.
                            M_Indx = 0;
                            while (M_Indx < Fixa && MOV[P_Indx, M_Indx].Mode != null)
                            {
                                M_Indx++;
                            }
                            // The clip is first shown over the whole panel, from (0,0) at
                            // Prj.width by Prj.height.
                            MOV[P_Indx, M_Indx].CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                            MOV[P_Indx, M_Indx].Mode = "P";
                            // The clip name is the counter, an underscore and the file name
                            // without its extension. For example, MoveIndex 7 and "logo.jpg" give
                            // "7_logo".
                            MOV[P_Indx, M_Indx].Name = $"{Prj.MoveIndex}_{Path.GetFileNameWithoutExtension(openFileDialog.FileName)}";
                            // The counter goes up as soon as the name is used. The cancel branch
                            // and Import_Failed both take it back down by one.
                            Prj.MoveIndex++;
                            // Each program row has its own folder under the working folder. For
                            // example, P_Indx 2 gives "<Dir_Work>\Prog2". CreateDirectory does
                            // nothing if the folder already exists.
                            string baseDir = $"{Prj.Dir_Work}\\Prog{P_Indx}";
                            MOV[P_Indx, M_Indx].BaseDir = baseDir;
                            Directory.CreateDirectory(baseDir);
                            // The converter writes its output to this path, for example
                            // "<Dir_Work>\Prog2\7_logo.qpf". Project_Open rebuilds the same path
                            // from Name when a project is loaded.
                            MOV[P_Indx, M_Indx].dir = $"{baseDir}\\{MOV[P_Indx, M_Indx].Name}.qpf";

                            // The converter receives the source image, the output path, PNG as the
                            // frame format and the panel size. MaxFrame and P_Width/P_Height are
                            // read back from it only after it returns OK.
                            Form_Converter_PIC converterForm = new Form_Converter_PIC
                            {
                                dir_Base = openFileDialog.FileName,
                                dir_Out = MOV[P_Indx, M_Indx].dir,
                                FormatSave = ImageFormat.Png,
                                P_Width = Prj.width,
                                P_Height = Prj.height
                            };

                            if (converterForm.ShowDialog() == DialogResult.OK)
                            {
                                // The frame count the converter reports becomes both lengths, and
                                // the play range runs from 0 to that count.
                                int maxFrame = converterForm.MaxFrame;
                                MOV[P_Indx, M_Indx].lenth = MOV[P_Indx, M_Indx].lenth_real = maxFrame;
                                MOV[P_Indx, M_Indx].strat = 0;
                                MOV[P_Indx, M_Indx].stop = maxFrame;
                                // The source rectangle uses the size the converter holds after it
                                // closes, not Prj.width/height.
                                MOV[P_Indx, M_Indx].CadrSource = new Rectangle(0, 0, converterForm.P_Width, converterForm.P_Height);
                                // The project-wide FramMax is overwritten with this clip's frame
                                // count. Update_Prog_FramMax is then called further down.
                                Prj.FramMax = maxFrame;
                                // These refresh calls come after every field of the slot is filled
                                // in, so the tree, the rectangles and the preview all see the
                                // finished clip. Play is called last, with 0 and the row.
                                vScrollBar1_Enshore_Visable();
                                Tree();
                                Update_Tab1(1);
                                Update_Rect(P_Indx, M_Indx);
                                Update_pictureBox2();
                                Update_Prog_FramMax();
                                Play(0, P_Indx);
                            }
                            else
                            {
                                // Cancel rollback. Clearing Mode frees the slot again, and
                                // clearing Name keeps the savers from writing it.
                                Prj.MoveIndex--;
                                MOV[P_Indx, M_Indx].Mode = null;
                                MOV[P_Indx, M_Indx].Name = null;
                                MOV[P_Indx, M_Indx].BaseDir = null;
                                MOV[P_Indx, M_Indx].dir = null;
                                M_Indx = tempMIndx;
                                P_Indx = tempPIndx;
                            }

                            // Dispose is called on both the OK path and the cancel path. If an
                            // exception jumps to the catch, this line is skipped.
                            converterForm.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // The indices saved before the search are passed on, so Import_Failed
                            // can bring the selection back after it resets the claimed slot.
                            Import_Failed(tempMIndx, tempPIndx, ex.Message);
                        }
                    }
                }
                else
                {
                    // Shown when no program has the active flag 1. Nothing has been claimed at
                    // that point.
                    MessageBox.Show("لطفا برنامه را انتخاب کنید");
                }
            }
        }

        /// <summary>
        /// Works the same way as the image import, but opens SWF files, marks the slot with Mode
        /// "S" and runs Form_Converter_SWF. That dialog names its size properties P_width/P_height
        /// in lower case.
        /// </summary>
        private void sWFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Prj.Dir_Work != null)
            {
                timer1.Stop();
                bool programSelected = Prj.Prog_Active.Any(p => p == 1);
                if (programSelected)
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Filter = " SWF  Files (*.swf)|*.swf;";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        int tempMIndx = M_Indx, tempPIndx = P_Indx;
                        try
                        {
                            M_Indx = 0;
                            while (M_Indx < Fixa && MOV[P_Indx, M_Indx].Mode != null)
                            {
                                M_Indx++;
                            }
                            MOV[P_Indx, M_Indx].CadrDisp = new Rectangle(0, 0, Prj.width, Prj.height);
                            // Mode is set to a non-null value right after the search, so the slot
                            // counts as taken until a rollback sets it back to null.
                            MOV[P_Indx, M_Indx].Mode = "S";
                            MOV[P_Indx, M_Indx].Name = $"{Prj.MoveIndex}_{Path.GetFileNameWithoutExtension(openFileDialog.FileName)}";
                            Prj.MoveIndex++;
                            string baseDir = $"{Prj.Dir_Work}\\Prog{P_Indx}";
                            MOV[P_Indx, M_Indx].BaseDir = baseDir;
                            Directory.CreateDirectory(baseDir);
                            MOV[P_Indx, M_Indx].dir = $"{baseDir}\\{MOV[P_Indx, M_Indx].Name}.qpf";

                            // Here the dimensions come before the paths in the initializer. Only
                            // the property values matter, not their order.
                            Form_Converter_SWF converterForm = new Form_Converter_SWF
                            {
                                P_width = Prj.width,
                                P_height = Prj.height,
                                dir_Base = openFileDialog.FileName,
                                dir_Out = MOV[P_Indx, M_Indx].dir,
                                FormatSave = ImageFormat.Png
                            };

                            if (converterForm.ShowDialog() == DialogResult.OK)
                            {
                                int maxFrame = converterForm.MaxFrame;
                                MOV[P_Indx, M_Indx].lenth = MOV[P_Indx, M_Indx].lenth_real = maxFrame;
                                MOV[P_Indx, M_Indx].strat = 0;
                                MOV[P_Indx, M_Indx].stop = maxFrame;
                                MOV[P_Indx, M_Indx].CadrSource = new Rectangle(0, 0, converterForm.P_width, converterForm.P_height);
                                Prj.FramMax = maxFrame;
                                vScrollBar1_Enshore_Visable();
                                Tree();
                                Update_Tab1(1);
                                Update_Rect(P_Indx, M_Indx);
                                Update_pictureBox2();
                                Update_Prog_FramMax();
                                Play(0, P_Indx);
                            }
                            else
                            {
                                // The same four-field rollback as in the image import. Fields set
                                // before the dialog, such as CadrDisp, keep their new values.
                                Prj.MoveIndex--;
                                MOV[P_Indx, M_Indx].Mode = null;
                                MOV[P_Indx, M_Indx].Name = null;
                                MOV[P_Indx, M_Indx].BaseDir = null;
                                MOV[P_Indx, M_Indx].dir = null;
                                M_Indx = tempMIndx;
                                P_Indx = tempPIndx;
                            }

                            converterForm.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Import_Failed(tempMIndx, tempPIndx, ex.Message);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("لطفا برنامه را انتخاب کنید");
                }
            }
        }

        /// <summary>
        /// Opens Form_Text with a fixed 128 by 64 test setup. Its output file is TextTest.qpf in
        /// the application's startup folder. Any exception is caught and ignored, so a failure
        /// shows nothing to the user.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                // "Prj = { ... }" and "pictureBox1 = { ... }" without "new" set members on objects
                // that the form already holds; they do not replace those objects. If either object
                // were null, the resulting exception would be swallowed by the empty catch.
                Form_Text formText = new Form_Text
                {
                    Prj =
                    {
                        width = 128,
                        height = 64,
                        CadrDisp = new Rectangle(0, 0, 128, 64),
                        dir = $"{Application.StartupPath}\\TextTest.qpf"
                    },
                    bmScreen = new Bitmap(128, 64),
                    pictureBox1 =
                    {
                        Width = 128,
                        Height = 64
                    }
                };
                // The project on the main form is not touched. Only the new form's own Prj is set.
                formText.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens Form_Codec modally with no setup and reads nothing back from it.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Form_Codec codecForm = new Form_Codec();
            codecForm.ShowDialog();
        }

        /// <summary>
        /// Exports the project to a .qpe file. Which export dialog is used depends on Prj.MainBord:
        /// values below 5 use Form_Export, 5 uses Form_Export1, and values above 5 do nothing after
        /// the timer is stopped.
        /// </summary>
        private void sendFlashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The value from Update_Prog_FramMax is used as the frame total. Zero means there is
            // nothing to export.
            if (Update_Prog_FramMax() > 0)
            {
                timer1.Stop();
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}",
                    FileName = "film0",
                    Filter = "QPE Files (*.qpe)|*.qpe;"
                };

                // Both branches are plain if statements on MainBord, not if/else. Because their
                // conditions cannot both be true, at most one save dialog opens.
                if (Prj.MainBord < 5)
                {
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Speed is inverted for the export form: Prj.Speed 2 becomes 7. The gamma
                        // table is built from 1 + Gama × 0.1, so Gama 5 gives exponent base 1.5.
                        Form_Export exportForm = new Form_Export
                        {
                            bmScreen = new Bitmap(Prj.width, Prj.height),
                            Prj =
                            {
                                ExportDIR = saveFileDialog.FileName,
                                BMCadrDisp = Prj.BMCadrDisp,
                                CadrDisp = Prj.CadrDisp,
                                dir = Prj.Dir_Work,
                                frame = Prj.frame,
                                frameMax = Prj.FramMax,
                                height = Prj.height,
                                MoveIndex = Prj.MoveIndex,
                                name = Path.GetFileNameWithoutExtension(Prj.Dir_Save),
                                width = Prj.width,
                                Prog = Prj.Prog_Active,
                                DATA = Prj.DATA,
                                OE = Prj.OE,
                                Fead = Prj.Fead,
                                HUB = Prj.Majol,
                                MainBord = Prj.MainBord,
                                speed = (byte)(9 - Prj.Speed),
                                Time = (byte)Prj.Time,
                                Gama = CreateGammaArray(1 + Prj.Gama * 0.1),
                                Remote = Prj.Remote,
                                RemoteReg = Prj.RemoteReg
                            }
                        };

                        // Copies the per-program frame totals and ten fields of every slot into
                        // the export form's own grid, one field at a time. That form's arrays must
                        // already be at least Fixa by Fixa. Text and effect fields are not copied.
                        for (int i = 0; i < Fixa; i++)
                        {
                            exportForm.Prog_FramMax[i] = Prj.Prog_FramMax[i];
                            for (int j = 0; j < Fixa; j++)
                            {
                                exportForm.MOV[i, j].BaseDir = MOV[i, j].BaseDir;
                                exportForm.MOV[i, j].CadrDisp = MOV[i, j].CadrDisp;
                                exportForm.MOV[i, j].CadrSource = MOV[i, j].CadrSource;
                                exportForm.MOV[i, j].dir = MOV[i, j].dir;
                                exportForm.MOV[i, j].lenth = MOV[i, j].lenth;
                                exportForm.MOV[i, j].lenth_real = MOV[i, j].lenth_real;
                                exportForm.MOV[i, j].Mode = MOV[i, j].Mode;
                                exportForm.MOV[i, j].Name = MOV[i, j].Name;
                                exportForm.MOV[i, j].stop = MOV[i, j].stop;
                                exportForm.MOV[i, j].strat = MOV[i, j].strat;
                            }
                        }

                        exportForm.ShowDialog();
                        exportForm.Dispose();
                        // The panel size is rounded up to whole 128 by 64 blocks. For example,
                        // width 192 gives (191)/128+1 = 2 and height 64 gives 63/64+1 = 1.
                        int width = (Prj.width - 1) / 128 + 1;
                        int height = (Prj.height - 1) / 64 + 1;
                        // The arithmetic is integer and runs left to right. For 2 by 1 blocks and
                        // 1000 frames: 2×128×1×64 = 16384, ×11 = 180224, /8 = 22528, ×1000 =
                        // 22,528,000, /100000 = 225.
                        int size = width * 128 * height * 64 * 11 / 8 * Update_Prog_FramMax() / 100000;
                        // Dividing by 10 in floating point gives one decimal place: 225 becomes
                        // 22.5. That is the number shown with the MB label.
                        float fileSize = size / 10f;
                        MessageBox.Show($"فایل ذخیره شد{Environment.NewLine}{fileSize} MB =حجم فایل {Environment.NewLine}تعداد فریم = {Update_Prog_FramMax()}");
                    }
                }

                // This path builds Form_Export1 with no gamma table and no remote settings, and
                // shows no size estimate after the dialog closes.
                if (Prj.MainBord == 5)
                {
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Form_Export1 form_Export1 = new Form_Export1
                        {
                            bmScreen = new Bitmap(Prj.width, Prj.height),
                            Prj =
                            {
                                ExportDIR = saveFileDialog.FileName,
                                BMCadrDisp = Prj.BMCadrDisp,
                                CadrDisp = Prj.CadrDisp,
                                dir = Prj.Dir_Work,
                                frame = Prj.frame,
                                frameMax = Prj.FramMax,
                                height = Prj.height,
                                MoveIndex = Prj.MoveIndex,
                                name = Path.GetFileNameWithoutExtension(Prj.Dir_Save),
                                width = Prj.width,
                                Prog = Prj.Prog_Active,
                                DATA = Prj.DATA,
                                OE = Prj.OE,
                                Fead = Prj.Fead,
                                HUB = Prj.Majol,
                                MainBord = Prj.MainBord,
                                speed = (byte)(9 - Prj.Speed),
                                Time = (byte)Prj.Time
                            }
                        };
                        for (int i = 0; i < Fixa; i++)
                        {
                            form_Export1.Prog_FramMax[i] = Prj.Prog_FramMax[i];
                            for (int j = 0; j < Fixa; j++)
                            {
                                form_Export1.MOV[i, j].BaseDir = MOV[i, j].BaseDir;
                                form_Export1.MOV[i, j].CadrDisp = MOV[i, j].CadrDisp;
                                form_Export1.MOV[i, j].CadrSource = MOV[i, j].CadrSource;
                                form_Export1.MOV[i, j].dir = MOV[i, j].dir;
                                form_Export1.MOV[i, j].lenth = MOV[i, j].lenth;
                                form_Export1.MOV[i, j].lenth_real = MOV[i, j].lenth_real;
                                form_Export1.MOV[i, j].Mode = MOV[i, j].Mode;
                                form_Export1.MOV[i, j].Name = MOV[i, j].Name;
                                form_Export1.MOV[i, j].stop = MOV[i, j].stop;
                                form_Export1.MOV[i, j].strat = MOV[i, j].strat;
                            }
                        }

                        form_Export1.ShowDialog();
                        form_Export1.Dispose();
                    }
                }
            }
            else
            {
                MessageBox.Show("پروژه خالی است");
            }
        }

        /// <summary>
        /// Builds a 256-entry lookup table that sends each level i to 255 × (i/255)^(1/color),
        /// rounded to the nearest whole number.
        /// </summary>
        private byte[] CreateGammaArray(double color)
        {
            byte[] array = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                // Adding 0.5 before the int cast rounds to nearest, and Min keeps the value within
                // a byte. With color 1.5, i = 128 gives 0.50196^0.6667 ≈ 0.6316, ×255 ≈ 161.06, so
                // 161. Level 0 maps to 0 and level 255 maps to 255.
                array[i] = (byte)Math.Min(255, (int)(255 * Math.Pow(i / 255.0, 1 / color) + 0.5));
            }
            return array;
        }

        /// <summary>
        /// Throws InvalidDataException unless path resolves to a location under baseDir.
        /// Project_Open calls it before writing each frame file, and its own catch reports the
        /// exception.
        /// </summary>
        private static void EnsureInsideFolder(string baseDir, string path)
        {
            // The trailing separator is added so that a prefix match cannot cross into a sibling
            // folder. For example, root "C:\W\Prog1\" does not match "C:\W\Prog10\x.qpf".
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            // GetFullPath resolves ".." segments, so a Name that climbs out of the folder fails
            // this test. The comparison ignores case.
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Invalid movie name in project file.");
            }
        }

        /// <summary>
        /// The first save asks for a .qpp path and remembers it in Prj.Dir_Save. Later saves ask
        /// for a yes/no confirmation and then write to the same path again.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Update_Prog_FramMax() > 0)
            {
                timer1.Stop();
                // A null Dir_Save means the project has not been saved or has no save path yet.
                // Project_Open does not set it.
                if (Prj.Dir_Save == null)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog
                    {
                        InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}",
                        Filter = "QPP Files (*.qpp)|*.qpp;"
                    };
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Prj.Dir_Save = saveFileDialog.FileName;
                        Project_Save(Prj.Dir_Save);
                        MessageBox.Show("پروژه ذخیره شد");
                    }
                }
                else
                {
                    // Choosing No leaves the file as it is and shows nothing more.
                    DialogResult result = MessageBox.Show("آیا پروژه ذخیره شود؟", "توجه", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        Project_Save(Prj.Dir_Save);
                        MessageBox.Show("پروژه ذخیره شد");
                    }
                }
            }
            else
            {
                MessageBox.Show("پروژه خالی است");
            }
        }

        /// <summary>
        /// Saves to a newly chosen path without changing Prj.Dir_Save, so a later plain Save still
        /// goes to the earlier path, or asks for one if there was none.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Update_Prog_FramMax() > 0)
            {
                timer1.Stop();
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    InitialDirectory = "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}",
                    Filter = "QPP Files (*.qpp)|*.qpp;"
                };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // If the chosen name is an existing folder, nothing is saved and no message is
                    // shown.
                    if (!Directory.Exists(saveFileDialog.FileName))
                    {
                        Project_Save(saveFileDialog.FileName);
                        MessageBox.Show("پروژه ذخیره شد");
                    }
                }
            }
            else
            {
                MessageBox.Show("پروژه خالی است");
            }
        }

        /// <summary>
        /// Returns the first 32-bit integer of the file, or 0 if the file cannot be opened or is
        /// shorter than four bytes. A file whose first value really is 0 gives the same result.
        /// </summary>
        public int Project_Open_CHEK(string dir)
        {
            int num = 0;
            try
            {
                // File.Open with only a FileMode asks for read/write access with no sharing, so a
                // file that is read-only or already open elsewhere fails here.
                using (BinaryReader binaryReader = new BinaryReader(File.Open(dir, FileMode.Open)))
                {
                    num = binaryReader.ReadInt32();
                }
            }
            catch (Exception)
            {
                // Every failure gives 0, and the cause is not kept.
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Reads a project file into Prj and the MOV grid, extracts each clip's frame file to the
        /// Work folder, and then refreshes the form from slot 0 of program 0. The file must be a
        /// header of 46 int32 values, then Fixa pairs of program values, then clip records until
        /// the end of the stream.
        /// </summary>
        public void Project_Open(string dir)
        {
            try
            {
                using (BinaryReader binaryReader = new BinaryReader(File.Open(dir, FileMode.Open)))
                {
                    // The length is taken once and compared after each record, which is how the
                    // end of the clip list is found.
                    long length = binaryReader.BaseStream.Length;
                    // The first value, the same one Project_Open_CHEK returns, is read so that the
                    // reader moves past it. Because every field is read in a fixed order,
                    // inserting or removing a read here shifts every field after it.
                    int num = binaryReader.ReadInt32();
                    Prj.FramMax = binaryReader.ReadInt32();
                    Prj.width = binaryReader.ReadInt32();
                    Prj.height = binaryReader.ReadInt32();
                    Prj.MoveIndex = binaryReader.ReadInt32();
                    Prj.Speed = binaryReader.ReadInt32();
                    Prj.DATA = binaryReader.ReadInt32();
                    Prj.Majol = binaryReader.ReadInt32();
                    Prj.MainBord = binaryReader.ReadInt32();
                    Prj.OE = binaryReader.ReadInt32();
                    Prj.Fead = binaryReader.ReadInt32();
                    Prj.Zoom = binaryReader.ReadInt32();
                    Prj.Time = binaryReader.ReadInt32();
                    Prj.Gama = binaryReader.ReadInt32();
                    Prj.Remote = binaryReader.ReadInt32();
                    Prj.RemoteReg = binaryReader.ReadInt32();
                    // res2 to res31 take 30 of the 46 header values. The 16 named fields before
                    // them plus these 30 make the 184-byte header.
                    Prj.res2 = binaryReader.ReadInt32();
                    Prj.res3 = binaryReader.ReadInt32();
                    Prj.res4 = binaryReader.ReadInt32();
                    Prj.res5 = binaryReader.ReadInt32();
                    Prj.res6 = binaryReader.ReadInt32();
                    Prj.res7 = binaryReader.ReadInt32();
                    Prj.res8 = binaryReader.ReadInt32();
                    Prj.res9 = binaryReader.ReadInt32();
                    Prj.res10 = binaryReader.ReadInt32();
                    Prj.res11 = binaryReader.ReadInt32();
                    Prj.res12 = binaryReader.ReadInt32();
                    Prj.res13 = binaryReader.ReadInt32();
                    Prj.res14 = binaryReader.ReadInt32();
                    Prj.res15 = binaryReader.ReadInt32();
                    Prj.res16 = binaryReader.ReadInt32();
                    Prj.res17 = binaryReader.ReadInt32();
                    Prj.res18 = binaryReader.ReadInt32();
                    Prj.res19 = binaryReader.ReadInt32();
                    Prj.res20 = binaryReader.ReadInt32();
                    Prj.res21 = binaryReader.ReadInt32();
                    Prj.res22 = binaryReader.ReadInt32();
                    Prj.res23 = binaryReader.ReadInt32();
                    Prj.res24 = binaryReader.ReadInt32();
                    Prj.res25 = binaryReader.ReadInt32();
                    Prj.res26 = binaryReader.ReadInt32();
                    Prj.res27 = binaryReader.ReadInt32();
                    Prj.res28 = binaryReader.ReadInt32();
                    Prj.res29 = binaryReader.ReadInt32();
                    Prj.res30 = binaryReader.ReadInt32();
                    Prj.res31 = binaryReader.ReadInt32();

                    // Each program contributes two values, its active flag and then its frame
                    // total, written side by side.
                    for (int k = 0; k < Fixa; k++)
                    {
                        Prj.Prog_Active[k] = binaryReader.ReadInt32();
                        Prj.Prog_FramMax[k] = binaryReader.ReadInt32();
                    }

                    // These buffers are replaced by each ReadChars/ReadBytes call. Their starting
                    // sizes do not limit how much can be read.
                    char[] value = new char[100];
                    int count = 0;
                    byte[] value3 = new byte[100];
                    for (int k = 0; k < Fixa; k++)
                    {
                        for (int j = 0; j < Fixa; j++)
                        {
                            // Files hold fewer than Fixa*Fixa records, and may hold none, so
                            // reading stops once the stream is used up. Setting k to Fixa
                            // together with the break leaves both loops.
                            if (binaryReader.BaseStream.Position == length)
                            {
                                k = Fixa;
                                break;
                            }
                            // Each record names its own slot, so records may come in any order.
                            // The k/j loops only cap the count at Fixa × Fixa. Slots the file does
                            // not list are not changed here. An index outside the grid throws and
                            // ends the whole load in the catch.
                            int prog_Index = binaryReader.ReadInt32();
                            int move_Index = binaryReader.ReadInt32();
                            // Each record has 79 int32 values in this order, counting the two
                            // indices, before its strings.
                            MOV[prog_Index, move_Index].CadrDisp.X = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrDisp.Y = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrDisp.Width = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrDisp.Height = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrSource.X = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrSource.Y = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrSource.Width = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].CadrSource.Height = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].FilmText_CadrDisp.X = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].FilmText_CadrDisp.Y = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].FilmText_CadrDisp.Width = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].FilmText_CadrDisp.Height = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].lenth = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].lenth_real = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].OffsetText.X = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].OffsetText.Y = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].stop = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].strat = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_3D_Static = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Code_EffA = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Code_EffB = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Code_EffC = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Code_EffD = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Font_Index = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Font_Style = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Gam_A = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Gam_B = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Gam_C = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Gam_D = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Mode_Effect = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Repeat_B = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Size_Font_Index = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Text_Color = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Film_Text_trackbar_ = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Text_H = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Text_Skirt = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Text_W = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Stop_AB = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_LeftRight = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Stop_BC = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_AntiAlias = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_3D_Dynamic = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Film_Text = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Film_Text_Mono = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].SlowSpeed = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Angel = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].T_Angel_Offset = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res2 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res3 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res4 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res5 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res6 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res7 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res8 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res9 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res10 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res11 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res12 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res13 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res14 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res15 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res16 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res17 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res18 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res19 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res20 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res21 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res22 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res23 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res24 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res25 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res26 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res27 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res28 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res29 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res30 = binaryReader.ReadInt32();
                            MOV[prog_Index, move_Index].Res31 = binaryReader.ReadInt32();

                            // Strings are stored as a character count followed by the characters,
                            // read in the reader's encoding, which is UTF-8 by default. The count
                            // is in characters, not bytes.
                            count = binaryReader.ReadInt32();
                            value = binaryReader.ReadChars(count);
                            MOV[prog_Index, move_Index].Mode = new string(value, 0, count);

                            count = binaryReader.ReadInt32();
                            value = binaryReader.ReadChars(count);
                            MOV[prog_Index, move_Index].Name = new string(value, 0, count);

                            // An empty T_Text is stored as a count of 0 with no characters, and
                            // then T_Text keeps whatever value it had before.
                            count = binaryReader.ReadInt32();
                            if (count != 0)
                            {
                                value = binaryReader.ReadChars(count);
                                MOV[prog_Index, move_Index].T_Text = new string(value, 0, count);
                            }

                            // The working folder is reset to "<startup>\Work" for every record,
                            // wherever the project was opened from. With no clip records this line
                            // never runs, and Dir_Work keeps its earlier value.
                            Prj.Dir_Work = $"{Application.StartupPath}\\Work";
                            string baseDir = $"{Prj.Dir_Work}\\Prog{prog_Index}";
                            MOV[prog_Index, move_Index].BaseDir = baseDir;
                            MOV[prog_Index, move_Index].dir = $"{baseDir}\\{MOV[prog_Index, move_Index].Name}.qpf";
                            // The path check runs before the folder is created and before the file
                            // is written. A failing Name therefore creates nothing, but records
                            // already read stay in place.
                            EnsureInsideFolder(baseDir, MOV[prog_Index, move_Index].dir);
                            Directory.CreateDirectory(MOV[prog_Index, move_Index].BaseDir);

                            // The frame file travels inside the project as a byte count followed
                            // by the bytes. WriteAllBytes replaces any file already at that path.
                            count = binaryReader.ReadInt32();
                            value3 = binaryReader.ReadBytes(count);
                            File.WriteAllBytes(MOV[prog_Index, move_Index].dir, value3);
                        }
                    }
                }
                // The refresh runs only after every record has been read. It sets the selection to
                // program 0, clip 0.
                Update_Screen();
                Update_Rect(0, 0);
                P_Indx = 0;
                M_Indx = 0;
                Tree();
                Update_pictureBox2();
                Update_Tab1(1);

                // Both the timer and the speed combo box are driven by the same Speed value from
                // the header.
                Timer_SetSpeed(Prj.Speed);
                // Speed is used directly as a list index. A value outside the combo box's items
                // throws here, after the clips have already been written, and that exception goes
                // to the catch.
                toolStripComboBox5.SelectedIndex = Prj.Speed;

                Config_SET();
                Play(0, P_Indx);
            }
            catch (Exception ex)
            {
                // Values and frame files read before the failure stay as they are; nothing is
                // rolled back. Clips added afterwards go to the Work folder.
                Prj.Dir_Work = $"{Application.StartupPath}\\Work";
                MessageBox.Show($"خطا{Environment.NewLine}{ex.Message}{Environment.NewLine}خطا 1 = پروژه را از روی دی وی دی باز نکنید {Environment.NewLine}خطا 2 = ممکن است فایل ورژن قدیم باشد ");
            }
        }
    }
}
