/*
 * Lets the user choose a role string and sends it in a PUT to api/Role/ followed by the id given
 * to the constructor. RoleList is bound to _roles, which GetRoles fills from a GET on api/Login;
 * the click handler disables the button, sends the selected role, shows any JSON or HTTP error and
 * closes the window.
 */
using System;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace LanWPF.Views
{
    /// <summary>
    /// Interaction logic for AssignRoleWindow.xaml
    /// </summary>
    public partial class AssignRoleWindow : Window
    {
        private int _id;
        private string role;
        private RoleCollection _roles = new RoleCollection();
        public AssignRoleWindow(int id)
        {
            InitializeComponent();
            _id = id;
            RoleList.ItemsSource = _roles;
        }
        public async void GetRoles()
        {
            try
            {
                var response = await MainWindow.client.GetAsync("api/Login");
                response.EnsureSuccessStatusCode();
                var roles = await response.Content.ReadAsAsync<System.Collections.Generic.IEnumerable<String>>();
                _roles.CopyFrom(roles);
            }
            catch (JsonException jex)
            {
                MessageBox.Show(jex.Message);
            }
            catch (HttpRequestException hex)
            {
                MessageBox.Show(hex.Message);
            }
        } 
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Assignbtn.IsEnabled = false;
                // SelectedItem is null when nothing is picked; the cast then yields null, and that
                // null is what gets sent.
                role = (string)RoleList.SelectedItem;
                var result = await MainWindow.client.PutAsJsonAsync("api/Role/" + _id, role);
                result.EnsureSuccessStatusCode();
                
            }
            catch (JsonException jex)
            {
                MessageBox.Show(jex.Message);
            }
            catch (HttpRequestException hex)
            {
                // The caption joins the id and role with no separator, so id 5 with role Admin
                // gives 5Admin.
                MessageBox.Show(hex.Message, _id.ToString() + role);
            }
            Close();
        }

    }
}
