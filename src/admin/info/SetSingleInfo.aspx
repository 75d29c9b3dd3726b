<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SetSingleInfo.aspx.cs" Inherits="admin_info_SetSingleInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
<link id="CssName" runat="server" rel="stylesheet" type="text/css" />
<script type="text/javascript" src="../../js/ObriLin.js"></script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>LitFieldInfo31</td><td><asp:Literal ID="LitFieldInfo31" runat="server" /></td></tr>
<tr><td>LitFieldInfo32</td><td><asp:Literal ID="LitFieldInfo32" runat="server" /></td></tr>
<tr><td>LitFieldInfo33</td><td><asp:Literal ID="LitFieldInfo33" runat="server" /></td></tr>
<tr><td>LitFieldInfo34</td><td><asp:Literal ID="LitFieldInfo34" runat="server" /></td></tr>
<tr><td>LitFieldInfo35</td><td><asp:Literal ID="LitFieldInfo35" runat="server" /></td></tr>
<tr><td>LitJs</td><td><asp:Literal ID="LitJs" runat="server" /></td></tr>
<tr><td>Literal1</td><td><asp:Literal ID="Literal1" runat="server" /></td></tr>
<tr><td>Literal10</td><td><asp:Literal ID="Literal10" runat="server" /></td></tr>
<tr><td>Literal11</td><td><asp:Literal ID="Literal11" runat="server" /></td></tr>
<tr><td>Literal12</td><td><asp:Literal ID="Literal12" runat="server" /></td></tr>
<tr><td>Literal13</td><td><asp:Literal ID="Literal13" runat="server" /></td></tr>
<tr><td>Literal14</td><td><asp:Literal ID="Literal14" runat="server" /></td></tr>
<tr><td>Literal15</td><td><asp:Literal ID="Literal15" runat="server" /></td></tr>
<tr><td>Literal16</td><td><asp:Literal ID="Literal16" runat="server" /></td></tr>
<tr><td>Literal17</td><td><asp:Literal ID="Literal17" runat="server" /></td></tr>
<tr><td>Literal18</td><td><asp:Literal ID="Literal18" runat="server" /></td></tr>
<tr><td>Literal19</td><td><asp:Literal ID="Literal19" runat="server" /></td></tr>
<tr><td>Literal2</td><td><asp:Literal ID="Literal2" runat="server" /></td></tr>
<tr><td>Literal20</td><td><asp:Literal ID="Literal20" runat="server" /></td></tr>
<tr><td>Literal21</td><td><asp:Literal ID="Literal21" runat="server" /></td></tr>
<tr><td>Literal22</td><td><asp:Literal ID="Literal22" runat="server" /></td></tr>
<tr><td>Literal23</td><td><asp:Literal ID="Literal23" runat="server" /></td></tr>
<tr><td>Literal24</td><td><asp:Literal ID="Literal24" runat="server" /></td></tr>
<tr><td>Literal25</td><td><asp:Literal ID="Literal25" runat="server" /></td></tr>
<tr><td>Literal26</td><td><asp:Literal ID="Literal26" runat="server" /></td></tr>
<tr><td>Literal27</td><td><asp:Literal ID="Literal27" runat="server" /></td></tr>
<tr><td>Literal28</td><td><asp:Literal ID="Literal28" runat="server" /></td></tr>
<tr><td>Literal29</td><td><asp:Literal ID="Literal29" runat="server" /></td></tr>
<tr><td>Literal3</td><td><asp:Literal ID="Literal3" runat="server" /></td></tr>
<tr><td>Literal30</td><td><asp:Literal ID="Literal30" runat="server" /></td></tr>
<tr><td>Literal31</td><td><asp:Literal ID="Literal31" runat="server" /></td></tr>
<tr><td>Literal32</td><td><asp:Literal ID="Literal32" runat="server" /></td></tr>
<tr><td>Literal33</td><td><asp:Literal ID="Literal33" runat="server" /></td></tr>
<tr><td>Literal34</td><td><asp:Literal ID="Literal34" runat="server" /></td></tr>
<tr><td>Literal35</td><td><asp:Literal ID="Literal35" runat="server" /></td></tr>
<tr><td>Literal36</td><td><asp:Literal ID="Literal36" runat="server" /></td></tr>
<tr><td>Literal37</td><td><asp:Literal ID="Literal37" runat="server" /></td></tr>
<tr><td>Literal38</td><td><asp:Literal ID="Literal38" runat="server" /></td></tr>
<tr><td>Literal39</td><td><asp:Literal ID="Literal39" runat="server" /></td></tr>
<tr><td>Literal4</td><td><asp:Literal ID="Literal4" runat="server" /></td></tr>
<tr><td>Literal40</td><td><asp:Literal ID="Literal40" runat="server" /></td></tr>
<tr><td>Literal41</td><td><asp:Literal ID="Literal41" runat="server" /></td></tr>
<tr><td>Literal42</td><td><asp:Literal ID="Literal42" runat="server" /></td></tr>
<tr><td>Literal43</td><td><asp:Literal ID="Literal43" runat="server" /></td></tr>
<tr><td>Literal44</td><td><asp:Literal ID="Literal44" runat="server" /></td></tr>
<tr><td>Literal45</td><td><asp:Literal ID="Literal45" runat="server" /></td></tr>
<tr><td>Literal46</td><td><asp:Literal ID="Literal46" runat="server" /></td></tr>
<tr><td>Literal47</td><td><asp:Literal ID="Literal47" runat="server" /></td></tr>
<tr><td>Literal48</td><td><asp:Literal ID="Literal48" runat="server" /></td></tr>
<tr><td>Literal49</td><td><asp:Literal ID="Literal49" runat="server" /></td></tr>
<tr><td>Literal5</td><td><asp:Literal ID="Literal5" runat="server" /></td></tr>
<tr><td>Literal50</td><td><asp:Literal ID="Literal50" runat="server" /></td></tr>
<tr><td>Literal51</td><td><asp:Literal ID="Literal51" runat="server" /></td></tr>
<tr><td>Literal52</td><td><asp:Literal ID="Literal52" runat="server" /></td></tr>
<tr><td>Literal53</td><td><asp:Literal ID="Literal53" runat="server" /></td></tr>
<tr><td>Literal54</td><td><asp:Literal ID="Literal54" runat="server" /></td></tr>
<tr><td>Literal55</td><td><asp:Literal ID="Literal55" runat="server" /></td></tr>
<tr><td>Literal56</td><td><asp:Literal ID="Literal56" runat="server" /></td></tr>
<tr><td>Literal57</td><td><asp:Literal ID="Literal57" runat="server" /></td></tr>
<tr><td>Literal58</td><td><asp:Literal ID="Literal58" runat="server" /></td></tr>
<tr><td>Literal59</td><td><asp:Literal ID="Literal59" runat="server" /></td></tr>
<tr><td>Literal6</td><td><asp:Literal ID="Literal6" runat="server" /></td></tr>
<tr><td>Literal60</td><td><asp:Literal ID="Literal60" runat="server" /></td></tr>
<tr><td>Literal7</td><td><asp:Literal ID="Literal7" runat="server" /></td></tr>
<tr><td>Literal8</td><td><asp:Literal ID="Literal8" runat="server" /></td></tr>
<tr><td>Literal9</td><td><asp:Literal ID="Literal9" runat="server" /></td></tr>
<tr><td>P_Go</td><td><asp:Image ID="P_Go" runat="server" /></td></tr>
<tr><td>txtFieldInfo1</td><td><asp:TextBox ID="txtFieldInfo1" runat="server" /></td></tr>
<tr><td>txtFieldInfo10</td><td><asp:TextBox ID="txtFieldInfo10" runat="server" /></td></tr>
<tr><td>txtFieldInfo11</td><td><asp:TextBox ID="txtFieldInfo11" runat="server" /></td></tr>
<tr><td>txtFieldInfo12</td><td><asp:TextBox ID="txtFieldInfo12" runat="server" /></td></tr>
<tr><td>txtFieldInfo13</td><td><asp:TextBox ID="txtFieldInfo13" runat="server" /></td></tr>
<tr><td>txtFieldInfo14</td><td><asp:TextBox ID="txtFieldInfo14" runat="server" /></td></tr>
<tr><td>txtFieldInfo15</td><td><asp:TextBox ID="txtFieldInfo15" runat="server" /></td></tr>
<tr><td>txtFieldInfo16</td><td><asp:TextBox ID="txtFieldInfo16" runat="server" /></td></tr>
<tr><td>txtFieldInfo17</td><td><asp:TextBox ID="txtFieldInfo17" runat="server" /></td></tr>
<tr><td>txtFieldInfo18</td><td><asp:TextBox ID="txtFieldInfo18" runat="server" /></td></tr>
<tr><td>txtFieldInfo19</td><td><asp:TextBox ID="txtFieldInfo19" runat="server" /></td></tr>
<tr><td>txtFieldInfo2</td><td><asp:TextBox ID="txtFieldInfo2" runat="server" /></td></tr>
<tr><td>txtFieldInfo20</td><td><asp:TextBox ID="txtFieldInfo20" runat="server" /></td></tr>
<tr><td>txtFieldInfo21</td><td><asp:TextBox ID="txtFieldInfo21" runat="server" /></td></tr>
<tr><td>txtFieldInfo22</td><td><asp:TextBox ID="txtFieldInfo22" runat="server" /></td></tr>
<tr><td>txtFieldInfo23</td><td><asp:TextBox ID="txtFieldInfo23" runat="server" /></td></tr>
<tr><td>txtFieldInfo24</td><td><asp:TextBox ID="txtFieldInfo24" runat="server" /></td></tr>
<tr><td>txtFieldInfo25</td><td><asp:TextBox ID="txtFieldInfo25" runat="server" /></td></tr>
<tr><td>txtFieldInfo26</td><td><asp:TextBox ID="txtFieldInfo26" runat="server" /></td></tr>
<tr><td>txtFieldInfo27</td><td><asp:TextBox ID="txtFieldInfo27" runat="server" /></td></tr>
<tr><td>txtFieldInfo28</td><td><asp:TextBox ID="txtFieldInfo28" runat="server" /></td></tr>
<tr><td>txtFieldInfo29</td><td><asp:TextBox ID="txtFieldInfo29" runat="server" /></td></tr>
<tr><td>txtFieldInfo3</td><td><asp:TextBox ID="txtFieldInfo3" runat="server" /></td></tr>
<tr><td>txtFieldInfo30</td><td><asp:TextBox ID="txtFieldInfo30" runat="server" /></td></tr>
<tr><td>txtFieldInfo31</td><td><asp:TextBox ID="txtFieldInfo31" runat="server" /></td></tr>
<tr><td>txtFieldInfo32</td><td><asp:TextBox ID="txtFieldInfo32" runat="server" /></td></tr>
<tr><td>txtFieldInfo33</td><td><asp:TextBox ID="txtFieldInfo33" runat="server" /></td></tr>
<tr><td>txtFieldInfo34</td><td><asp:TextBox ID="txtFieldInfo34" runat="server" /></td></tr>
<tr><td>txtFieldInfo35</td><td><asp:TextBox ID="txtFieldInfo35" runat="server" /></td></tr>
<tr><td>txtFieldInfo36</td><td><asp:TextBox ID="txtFieldInfo36" runat="server" /></td></tr>
<tr><td>txtFieldInfo37</td><td><asp:TextBox ID="txtFieldInfo37" runat="server" /></td></tr>
<tr><td>txtFieldInfo38</td><td><asp:TextBox ID="txtFieldInfo38" runat="server" /></td></tr>
<tr><td>txtFieldInfo39</td><td><asp:TextBox ID="txtFieldInfo39" runat="server" /></td></tr>
<tr><td>txtFieldInfo4</td><td><asp:TextBox ID="txtFieldInfo4" runat="server" /></td></tr>
<tr><td>txtFieldInfo40</td><td><asp:TextBox ID="txtFieldInfo40" runat="server" /></td></tr>
<tr><td>txtFieldInfo41</td><td><asp:TextBox ID="txtFieldInfo41" runat="server" /></td></tr>
<tr><td>txtFieldInfo42</td><td><asp:TextBox ID="txtFieldInfo42" runat="server" /></td></tr>
<tr><td>txtFieldInfo43</td><td><asp:TextBox ID="txtFieldInfo43" runat="server" /></td></tr>
<tr><td>txtFieldInfo44</td><td><asp:TextBox ID="txtFieldInfo44" runat="server" /></td></tr>
<tr><td>txtFieldInfo45</td><td><asp:TextBox ID="txtFieldInfo45" runat="server" /></td></tr>
<tr><td>txtFieldInfo46</td><td><asp:TextBox ID="txtFieldInfo46" runat="server" /></td></tr>
<tr><td>txtFieldInfo47</td><td><asp:TextBox ID="txtFieldInfo47" runat="server" /></td></tr>
<tr><td>txtFieldInfo48</td><td><asp:TextBox ID="txtFieldInfo48" runat="server" /></td></tr>
<tr><td>txtFieldInfo49</td><td><asp:TextBox ID="txtFieldInfo49" runat="server" /></td></tr>
<tr><td>txtFieldInfo5</td><td><asp:TextBox ID="txtFieldInfo5" runat="server" /></td></tr>
<tr><td>txtFieldInfo50</td><td><asp:TextBox ID="txtFieldInfo50" runat="server" /></td></tr>
<tr><td>txtFieldInfo51</td><td><asp:TextBox ID="txtFieldInfo51" runat="server" /></td></tr>
<tr><td>txtFieldInfo52</td><td><asp:TextBox ID="txtFieldInfo52" runat="server" /></td></tr>
<tr><td>txtFieldInfo53</td><td><asp:TextBox ID="txtFieldInfo53" runat="server" /></td></tr>
<tr><td>txtFieldInfo54</td><td><asp:TextBox ID="txtFieldInfo54" runat="server" /></td></tr>
<tr><td>txtFieldInfo55</td><td><asp:TextBox ID="txtFieldInfo55" runat="server" /></td></tr>
<tr><td>txtFieldInfo56</td><td><asp:TextBox ID="txtFieldInfo56" runat="server" /></td></tr>
<tr><td>txtFieldInfo57</td><td><asp:TextBox ID="txtFieldInfo57" runat="server" /></td></tr>
<tr><td>txtFieldInfo58</td><td><asp:TextBox ID="txtFieldInfo58" runat="server" /></td></tr>
<tr><td>txtFieldInfo59</td><td><asp:TextBox ID="txtFieldInfo59" runat="server" /></td></tr>
<tr><td>txtFieldInfo6</td><td><asp:TextBox ID="txtFieldInfo6" runat="server" /></td></tr>
<tr><td>txtFieldInfo60</td><td><asp:TextBox ID="txtFieldInfo60" runat="server" /></td></tr>
<tr><td>txtFieldInfo7</td><td><asp:TextBox ID="txtFieldInfo7" runat="server" /></td></tr>
<tr><td>txtFieldInfo8</td><td><asp:TextBox ID="txtFieldInfo8" runat="server" /></td></tr>
<tr><td>txtFieldInfo9</td><td><asp:TextBox ID="txtFieldInfo9" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
