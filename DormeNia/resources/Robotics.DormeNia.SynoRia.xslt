<?xml version="1.0" encoding="utf-8"?>
<!-- The battery's page: its state, and the form that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/SynoRiaState">
    <html>
      <head><title>VEX Battery</title></head>
      <body>
        <h1>VEX Battery</h1>
        <table>
          <tr><td>Sensor port</td><td><xsl:value-of select="SensorPort" /></td></tr>
          <tr><td>Voltage</td><td><xsl:value-of select="CurrentBatteryVoltage" /></td></tr>
          <tr><td>Percent</td><td><xsl:value-of select="PercentBatteryPower" /></td></tr>
          <tr><td>Time</td><td><xsl:value-of select="TimeStamp" /></td></tr>
        </table>

        <form method="post">
          <table>
            <tr><td>Name</td><td><input type="text" name="Name" value="{Name}" /></td></tr>
            <tr><td>Zener drop</td><td><input type="text" name="ZenerDrop" value="{ZenerDrop}" /></td></tr>
            <tr><td>Max voltage</td><td><input type="text" name="MaxVoltage" value="{MaxVoltage}" /></td></tr>
            <tr><td>Critical voltage</td><td><input type="text" name="CriticalBatteryVoltage" value="{CriticalBatteryVoltage}" /></td></tr>
            <tr><td>Min voltage</td><td><input type="text" name="MinVoltage" value="{MinVoltage}" /></td></tr>
          </table>
          <input type="submit" name="SetValues" value="Set" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
