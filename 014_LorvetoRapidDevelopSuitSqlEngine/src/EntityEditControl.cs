using System;
using System.Windows.Forms;

namespace Lorveto.RapidDevelopSuit.SqlEngine
{
	/// <summary>
	/// Edits one entity: its table, its fields (column, length, key, nullable), whether its rows
	/// are saved, and creates its table in the database.
	/// </summary>
	public class EntityEditControl : UserControl
	{
		readonly DataSourceItem _dsItem;
		readonly Entity _entity;
		readonly TextBox _txtTable = new TextBox();
		readonly CheckBox _cbSaveToDb = new CheckBox();
		readonly DataGridView _grid = new DataGridView();

		public event EventHandler PropertyChanged;

		public EntityEditControl(DataSourceItem dsItem, Entity entity, bool saveToDb)
		{
			_dsItem = dsItem;
			_entity = entity;

			Panel top = new Panel();
			top.Dock = DockStyle.Top;
			top.Height = 30;
			Label label = new Label();
			label.Text = "表名";
			label.SetBounds(3, 6, 50, 18);
			_txtTable.SetBounds(56, 3, 200, 21);
			_txtTable.Text = entity.Table;
			_cbSaveToDb.SetBounds(266, 3, 120, 24);
			_cbSaveToDb.Text = "保存到数据库";
			_cbSaveToDb.Checked = saveToDb;
			Button btnCreate = new Button();
			btnCreate.SetBounds(390, 2, 100, 23);
			btnCreate.Text = "创建表";
			btnCreate.Click += BtnCreateTableClick;
			top.Controls.AddRange(new Control[] { label, _txtTable, _cbSaveToDb, btnCreate });

			_grid.Dock = DockStyle.Fill;
			_grid.AllowUserToAddRows = false;
			_grid.AllowUserToDeleteRows = false;
			_grid.Columns.Add("Name", "名称");
			_grid.Columns.Add("ColumnName", "列名");
			_grid.Columns.Add("Length", "长度");
			_grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsPrimaryKey", HeaderText = "主键" });
			_grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsNullable", HeaderText = "可空" });
			foreach (FieldProperty field in entity.Properties)
			{
				int i = _grid.Rows.Add(field.Name, field.ColumnName, field.SqlType.Length, field.IsPrimaryKey, field.IsNullable);
				_grid.Rows[i].Tag = field;
			}

			Controls.Add(_grid);
			Controls.Add(top);

			_txtTable.TextChanged += OnPropertyChanged;
			_cbSaveToDb.CheckedChanged += OnPropertyChanged;
			_grid.CellValueChanged += delegate { OnPropertyChanged(this, EventArgs.Empty); };
		}

		public bool SaveToDb
		{
			get { return _cbSaveToDb.Checked; }
		}

		void OnPropertyChanged(object sender, EventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		/// <summary>
		/// A new entity from the edited values; the entity handed in is left as it was.
		/// </summary>
		public Entity GetEntity()
		{
			_grid.EndEdit();
			Entity entity = new Entity();
			entity.Name = _entity.Name;
			entity.Table = _txtTable.Text;
			foreach (DataGridViewRow row in _grid.Rows)
			{
				FieldProperty old = (FieldProperty)row.Tag;
				SqlType type = (SqlType)Activator.CreateInstance(old.SqlType.GetType());
				int length;
				type.Length = int.TryParse(Convert.ToString(row.Cells["Length"].Value), out length) ? length : old.SqlType.Length;
				entity.Properties.Add(new FieldProperty
				{
					Name = Convert.ToString(row.Cells["Name"].Value),
					ColumnName = Convert.ToString(row.Cells["ColumnName"].Value),
					IsIdentity = old.IsIdentity,
					IsPrimaryKey = Convert.ToBoolean(row.Cells["IsPrimaryKey"].Value),
					IsNullable = Convert.ToBoolean(row.Cells["IsNullable"].Value),
					SqlType = type
				});
			}
			return entity;
		}

		void BtnCreateTableClick(object sender, EventArgs e)
		{
			try
			{
				DataSource dataSource = _dsItem.GetDataSource();
				string ddl = new Mapping2Ddl(dataSource.DbDialect).CreateTableScript(GetEntity());
				new AdoSqlHelper(dataSource).ExecuteNonQuery(new SqlString(ddl));
				MessageBox.Show(this, ddl, "创建表");
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "创建表");
			}
		}
	}
}
